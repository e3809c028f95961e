/*
 * Passes an animation-end call on to the parent resettable object's OnAnimationEnd hook.
 */
using UnityEngine;

public class AnimationControl : MonoBehaviour
{
    public ResetableObject myParent;

    public void OnAnimationEnd()
    {
        myParent.OnAnimationEnd();
    }
}
