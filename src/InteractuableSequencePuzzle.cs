/*
 * Checks three sequence slots against a key when used. A match opens the linked door, while a
 * mismatch turns off the player and shows dialog -1. Uses are limited by the base class delay, and
 * ResetPuzzle sets every slot back to its default.
 */
using UnityEngine;

public class InteractuableSequencePuzzle : BaseInteractuableObject
{


    public DoorObject theDoor;
    public SequencePuzzleOptions[] key;
    public InteractuableSequencePiece slot1;
    public InteractuableSequencePiece slot2;
    public InteractuableSequencePiece slot3;

    private void Start()
    {
        CanActionate = true;
    }

    public override void Actionate()
    {


        if (CanActionate)
        {
            CanActionate = false;
            StartCoroutine(CountToActionateAgain());



            // Exactly three slots are read, in slot order, to compare with the key.
            SequencePuzzleOptions[] slotOptions = new SequencePuzzleOptions[3] { slot1.CurrentOption.option, slot2.CurrentOption.option, slot3.CurrentOption.option };
            if (CompareKey(slotOptions))
            {
                Debug.LogError("puzzle resolved");
                theDoor.OpenDoor();
            }
            else
            {
                Debug.LogError("Wrong, punish him");
                UIController.Instance.StartDialog(-1);
            }
        }
    }

    public bool CompareKey(SequencePuzzleOptions[] slotOptions)
    {
        // Compares the first key.Length entries in order; a key with two entries, for example,
        // never looks at slot3.
        for (int x = 0; x < key.Length; x++)
        {
            if (key[x] != slotOptions[x])
                return false;
        }
        return true;
    }

    public void ResetPuzzle()
    {
        slot1.Reset();
        slot2.Reset();
        slot3.Reset();
    }
}
