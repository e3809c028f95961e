using UnityEngine;

/// <summary>
/// One line of a dialog: who says it, their portrait and the text.
/// </summary>
[System.Serializable]
public class Conversation
{
    public string autor;
    public Sprite autorPic;
    public string dialog;
}
