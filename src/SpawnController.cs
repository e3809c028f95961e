/*
 * Checkpoint: when the player touches it, it becomes GameController's lastSpawn, saves the pickups
 * grabbed so far and resets its listed platforms, and Reset runs again on every respawn.
 */
using UnityEngine;

public class SpawnController : MonoBehaviour {

    public ResetableObject[] RemovablePlatforms;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag.Equals("Player"))
        {
            GameController.Instance.lastSpawn = this;
            GameController.Instance.SaveCollectables();
            Reset();
        }
    }

    public void Reset()
    {

        for (int i = 0; i < RemovablePlatforms.Length; i++)
        {
            RemovablePlatforms[i].ResetObject();
        }
    }
}
