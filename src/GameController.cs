/*
 * Scene singleton that ties together the player, camera, checkpoints, collectables, dialogs and
 * music. A pit calls LooseLevel, which kills the player, and once the death animation ends
 * RestartLevel relocks the icon bar. It then resets the last spawn's platforms, moves the player
 * there, respawns unsaved pickups and puts the saved ones back in the bar. Checkpoints set
 * lastSpawn and call SaveCollectables, so pickups gathered up to that point survive later deaths.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{

    private static GameController instance = null;
    public static GameController Instance { get { return instance; } }


    public CharacterController player;
    public ScreenController screenController;
    public CollectableObject[] collectables;
    public SpawnController lastSpawn;
    public DialogSequence[] dialogs;
    public AudioSource audiosource;

    void Awake()
    {
        // Whichever instance wakes last is the one other scripts reach through Instance.
        instance = this;
    }

    public DialogSequence GetDialogFromId(int id)
    {
        for (int x = 0; x < dialogs.Length; x++)
        {
            if (dialogs[x].id == id)
            {
                return dialogs[x];
            }
        }
        // Returns the first sequence whose id matches, or null when none does.
        return null;
    }

    public void SetStealthLevel(int lvl)
    {
        UIController.Instance.SetStealthBar(lvl);
    }

    public void LooseLevel(SpawnController Spawn)
    {
        player.Die();
    }

    public void SaveCollectables()
    {
        for(int x = 0; x < collectables.Length; x++)
        {
            if(collectables[x].Grabed)
            {
                collectables[x].Saved = true;
            }
        }
    }

    public void RestartCollectables()
    {
        for(int x = 0; x < collectables.Length; x++)
        {
            collectables[x].ResetObject();
        }
    }
    
    public void RestoreCollectablesUI()
    {
        for(int x = 0; x < collectables.Length; x++)
        {
            if (collectables[x].Saved)
            {
                UIController.Instance.SetCollectable(collectables[x].sprite);
            }
        }
    }
    public void RestartLevel()
    {
        // Icons are locked first because RestoreCollectablesUI fills the bar again from its first
        // slot, one icon per saved pickup.
        UIController.Instance.RestartLevelUI();
        lastSpawn.Reset();
        player.Reset(lastSpawn.transform.position);
        RestartCollectables();
        RestoreCollectablesUI();
        // player.Reset re-enables the InputController component, and this line also sets its own
        // Enabled flag, which controls whether input is read.
        player.GetComponent<InputController>().Enabled = true;

        // Passing true leaves the camera where it is instead of moving it to the spawn.
        StartFollowPlayer(true);
    }

    public void EnablePlayer(bool enable)
    {
        player.EnablePlayer(enable);
    }

    public void StartFollowPlayer(bool StartingFromDead = false)
    {
        if(!StartingFromDead)
            Camera.main.transform.position = new Vector3(lastSpawn.transform.position.x, lastSpawn.transform.position.y, -10);
        screenController.follow = true;

    }
    public void StopFollowPlayer()
    {
        screenController.follow = false;
    }

    public void PlayMusic(AudioClip clip, bool looped = false) {
        audiosource.clip = clip;
        audiosource.loop = looped;
        audiosource.Play();
    }

    public void StopAmbientMusic() {
        audiosource.Stop();
    }

    /// <summary>
    /// True only while a pickup with this id is grabbed; an unsaved pickup that was respawned no
    /// longer counts.
    /// </summary>
    public bool HasCollectable(CollectableId id) {
        for(int x = 0; x < collectables.Length; x++)
        {
            if(collectables[x].id == id && collectables[x].Grabed){
                return true;
            }
        }
        return false;
    }

    public void GoToMenu() {
        SceneManager.LoadScene("Menu");
    }
}
