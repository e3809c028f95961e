/*
 * One slot of a sequence puzzle. Each use moves to the next SequencePiece option, wrapping back to
 * the first, and shows its sprite, with uses limited by the base class delay. Reset returns the
 * slot to defaultOptionIndex and allows use straight away.
 */
using UnityEngine;

[System.Serializable]
public class SequencePiece
{
    public SequencePuzzleOptions option;
    public Sprite optionSprite;
}


public class InteractuableSequencePiece : BaseInteractuableObject
{

    public SequencePiece[] options;
    public int defaultOptionIndex = 0;
    public SpriteRenderer sprite;

    int currentIndex;
    SequencePiece currentOption;

    public SequencePiece CurrentOption { get { return currentOption; } }

    // Use this for initialization
    void Start()
    {
        Reset();
    }

    public override void Actionate()
    {
        if (CanActionate)
        {
            CanActionate = false;
            StartCoroutine(CountToActionateAgain());
            currentIndex++;
            // Wraps after the last option.
            if (currentIndex >= options.Length)
                currentIndex = 0;

            SetCurrentOption();
        }
    }

    public void Reset()
    {
        StopCoroutine("CountToActionateAgain");
        currentIndex = defaultOptionIndex;
        SetCurrentOption();
        CanActionate = true;
    }

    public void SetCurrentOption()
    {
        // options must not be empty and defaultOptionIndex must be a valid index, or this lookup
        // throws.
        currentOption = options[currentIndex];
        sprite.sprite = currentOption.optionSprite;
    }
}
