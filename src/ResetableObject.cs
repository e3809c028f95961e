/*
 * Base for objects that a checkpoint can reset, with an optional hook for the end of an animation.
 */
using UnityEngine;

public abstract class ResetableObject : MonoBehaviour
{

    public abstract void ResetObject();

    public virtual void OnAnimationEnd(){

    }
}
