/*
 * Opens or closes a door by firing the matching Animator trigger.
 */
using UnityEngine;

public class DoorObject : MonoBehaviour
{

    public Animator anim;

    public void CloseDoor()
    {
        anim.SetTrigger("Close");
    }

    public void OpenDoor()
    {
        anim.SetTrigger("Open");
    }

}
