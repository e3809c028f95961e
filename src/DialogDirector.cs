/*
 * Runs numbered dialog groups one after another. Each run waits briefly, asks the UI to start the
 * current group, polls until the dialog closes, then turns camera following back on and moves to
 * the next group number. Triggers call processNextDialogGroup, while processSpecificDialogGroup
 * sets the number first.
 */
using System.Collections;
using UnityEngine;

public class DialogDirector : MonoBehaviour
{
    public ScreenController myScreenController;

    public bool StartFirstGroupAutomatically = false;

    private int currentGroup = 0;

    private void Start()
    {
        if (StartFirstGroupAutomatically)
            StartCoroutine("ProcessDialogGroup");
    }

    public void processNextDialogGroup()
    {
        StartCoroutine("ProcessDialogGroup");
    }

    public void processSpecificDialogGroup(int DialogGroupID)
    {
        currentGroup = DialogGroupID;
        StartCoroutine("ProcessDialogGroup");
    }

    private IEnumerator ProcessDialogGroup()
    {
        if (StartFirstGroupAutomatically && currentGroup == 0)
        {
            // Only the first group, when started automatically, gets the 2 s delay; every other
            // run waits 0.2 s.
            yield return new WaitForSeconds(2f);
        }
        else
        {
            yield return new WaitForSeconds(0.2f);
        }

        UIController.Instance.StartDialog(currentGroup);

        while (true)
        {
            if (!UIController.Instance.dialogController.DialogActive)
            {
                break;
            }
            yield return new WaitForFixedUpdate();
        }
        // Called without an argument, this also moves the camera to the last spawn point.
        GameController.Instance.StartFollowPlayer();
        currentGroup++;
    }
}
