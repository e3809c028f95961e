/*
 * When the player enters, loads the scene at build index NextLevelId and turns this trigger off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevelTrigger : MonoBehaviour
{
    public int NextLevelId;

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.CompareTag("Player"))
        {
            SceneManager.LoadScene(NextLevelId);
            gameObject.SetActive(false);
        }
    }
}
