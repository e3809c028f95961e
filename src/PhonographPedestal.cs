/*
 * Pedestal that needs the Megafono collectable to be grabbed. With it, a use stops the ambient
 * music, shows the phonograph, starts dialog idDialog and plays firstClip and then secondClip.
 * After that it returns to the menu once the dialog ends. Without it, the use shows dialog -1.
 */
using System.Collections;
using UnityEngine;

public class PhonographPedestal : BaseInteractuableObject
{

    public AudioClip firstClip;
    public AudioClip secondClip;

    public GameObject phonograph;

    public int idDialog;

    private void Start()
    {
        CanActionate = true;
    }

    public override void Actionate()
    {
        Debug.LogError("entrando a accionate de" + gameObject.name);
        if (GameController.Instance.HasCollectable(CollectableId.Megafono))
        {
            Debug.LogError("tengo el coleccionable yez");
            // The ambient music stops on every use while the item is held, even when the cooldown
            // blocks the rest.
            GameController.Instance.StopAmbientMusic();
            if (CanActionate)
            {
                Debug.LogError("puedo accionar alv");
                phonograph.SetActive(true);
                CanActionate = false;
                StartCoroutine(CountToActionateAgain());
                UIController.Instance.StartDialog(idDialog);
                StartSounds();
                StartCoroutine(WaitForEndLevel());
            }
        }
        else
        {
            Debug.LogError("no tengo el megafono puta khe zad");
            UIController.Instance.StartDialog(-1);
        }
    }

    public void StartSounds() {
        Debug.LogError("empezando sonidos alv");
        GameController.Instance.PlayMusic(firstClip);
        // The first check comes 47 s after firstClip starts, and while the source is still playing
        // it checks again every second, so secondClip starts within about a second of the source
        // going quiet.
        Invoke("PlaySecondSound", 47f);
    }
    public void PlaySecondSound()
    {
        Debug.LogError("entrano a intentar tocar el segundo sonido alv");
        if (GameController.Instance.audiosource.isPlaying)
        {
            Invoke("PlaySecondSound", 1f);
        }
        else
        {
            Debug.LogError("sonando el segundo clip");
            GameController.Instance.PlayMusic(secondClip);
        }
    }

    public IEnumerator WaitForEndLevel()
    {
        // StartDialog has already disabled the InputController before this coroutine starts, so
        // the loop holds until the component is enabled again and then loads the menu.
        while (!GameController.Instance.player.GetComponent<InputController>().enabled)
        {
            yield return new WaitForFixedUpdate();
        }
        GameController.Instance.GoToMenu();
    }
}
