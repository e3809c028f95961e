/*
 * One-shot trigger: the player's first touch advances the director to its next dialog group, and
 * then the trigger turns itself off.
 */
using UnityEngine;

public class DialogTrigger : MonoBehaviour
{
    public DialogDirector myDirector;

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.CompareTag("Player"))
        {
            myDirector.processNextDialogGroup();
            gameObject.SetActive(false);
        }
    }
}
