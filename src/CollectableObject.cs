/*
 * A pickup that, when the player touches it, adds its sprite to the UI bar, marks itself Grabed
 * and hides; a respawn brings it back unless a checkpoint has already marked it Saved.
 */
using UnityEngine;
public class CollectableObject : ResetableObject
{
    public Sprite sprite = null;
    public CollectableId id;

    [HideInInspector]
    public bool Grabed = false;
    [HideInInspector]
    public bool Saved = false;


    void Start()
    {
        // Replaces any inspector value with the renderer's sprite at Start.
        sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag.Equals("Player"))
        {
            UIController.Instance.SetCollectable(sprite);
            Grabed = true;
            gameObject.SetActive(false);
        }
    }

    public override void ResetObject()
    {
        if (!Saved)
        {
            Grabed = false;
            gameObject.SetActive(true);
        }
    }

}
