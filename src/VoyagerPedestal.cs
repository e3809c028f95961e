/*
 * Final pedestal. Once GoldenDisc, SolarPanel and Antena are all grabbed, a use shows the ship and
 * blocks the pedestal for good. If Megafono is also held it plays idNoEndDialog; otherwise it
 * plays idEndDialog and returns to the menu when that dialog ends. Missing any part shows dialog
 * -1, and uses are limited by the base delay.
 */
using System.Collections;
using UnityEngine;

public class VoyagerPedestal : BaseInteractuableObject
{

    public GameObject VoyagerShip;

    public int idEndDialog;
    public int idNoEndDialog;

    /// <summary>
    /// Set once the ship appears, and from then on every use returns at once.
    /// </summary>
    private bool ActivateTrigger = false;

    private void Start()
    {
        CanActionate = true;
    }

    public override void Actionate()
    {
        Debug.LogError("entrando a actionate de " + gameObject.name + ActivateTrigger);
        if (ActivateTrigger)
        {
            return;
        }

        if (CanActionate)
        {
            Debug.LogError("puede accionar");
            CanActionate = false;
            StartCoroutine(CountToActionateAgain());

            bool Checker = true;
            // With &=, Checker stays true only if all three checks pass, and all three are always
            // evaluated.
            Checker &= GameController.Instance.HasCollectable(CollectableId.GoldenDisc);
            Checker &= GameController.Instance.HasCollectable(CollectableId.SolarPanel);
            Checker &= GameController.Instance.HasCollectable(CollectableId.Antena);

            if (Checker)
            {
                Debug.LogError("tengo todas las piezas");
                ActivateTrigger = true;
                VoyagerShip.SetActive(true);

                bool Megafono = GameController.Instance.HasCollectable(CollectableId.Megafono);

                if (Megafono)
                {
                    Debug.LogError("tengo el magafono alv");
                    UIController.Instance.StartDialog(idNoEndDialog);
                }
                else
                {
                    Debug.LogError("no tengo el megafono puta khe sad");
                    UIController.Instance.StartDialog(idEndDialog);
                    StartCoroutine(WaitForEndLevel());
                }
            }
            else
            {
                Debug.LogError("no tengo todas las piesas mostrando dialogo de error wtf");
                UIController.Instance.StartDialog(-1);
            }
        }
    }

    public IEnumerator WaitForEndLevel()
    {
        Debug.LogError("en corutina para irme alv");
        // StartDialog has already disabled the InputController, so the loop holds until it is
        // enabled again and then loads the menu.
        while (!GameController.Instance.player.GetComponent<InputController>().enabled)
        {
            yield return new WaitForFixedUpdate();
        }
        GameController.Instance.GoToMenu();
    }
}
