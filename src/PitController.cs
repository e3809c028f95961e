/*
 * Kill zone: when the player touches it, the camera stops following and a loss is reported to
 * GameController with the linked spawn.
 */
using UnityEngine;

public class PitController : MonoBehaviour{

	public Transform PlayerSpawn;

	void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.CompareTag ("Player")) {
            
            GameController.Instance.StopFollowPlayer();
			GameController.Instance.LooseLevel (PlayerSpawn.GetComponent<SpawnController>());
		}
	}
}
