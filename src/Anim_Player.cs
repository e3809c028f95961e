/*
 * Forwards the end of the death animation to the linked character, which then asks GameController
 * to restart the level.
 */
using UnityEngine;

public class Anim_Player : MonoBehaviour
{
    public CharacterController pawnToInform;

    public void OnDeadAnimFinish() {
        pawnToInform.OnDeadAnimationFinish();
    }
}
