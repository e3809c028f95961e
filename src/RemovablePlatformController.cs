/*
 * Breakable platform: player contact marks it Destroyed and plays Break, and when that animation
 * ends the floor collider and this object's trigger are turned off. ResetObject restores the
 * state, the animator and both colliders.
 */
using UnityEngine;

public class RemovablePlatformController : ResetableObject
{
    public PlatformState state;

    public Animator _animator;
    public GameObject floorCollider;

    public override void ResetObject()
    {
        state = PlatformState.Normal;
        _animator.Rebind();
        _animator.SetTrigger("Reset");
        floorCollider.SetActive(true);

        gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.CompareTag("Player"))
        {
            state = PlatformState.Destroyed;
            _animator.SetTrigger("Break");
        }
    }

    public override void OnAnimationEnd()
    {
        floorCollider.SetActive(false);
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
    }
}
