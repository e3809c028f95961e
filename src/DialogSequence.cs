/*
 * Data holder that pairs a dialog id with its conversations, found by
 * GameController.GetDialogFromId.
 */
using UnityEngine;

public class DialogSequence : MonoBehaviour
{
    public int id;
    public Conversation[] dialogs;

}
