/*
 * Row of collectable icons in the UI. InitializeIcons creates them from left to right, SetIcon
 * fills the next free slot with a sprite and GetCurrentIcons returns the filled ones. LockIcons
 * shows the locked sprite on all of them and starts filling again from the first slot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UICollectablesBar : MonoBehaviour
{

    public RectTransform container;
    public GameObject CollectableIcon;
    public Sprite lockedCollectable;
    public float distBetweenIcons = 100f;

    private List<GameObject> collectableIcons;

    private int actualIcon = 0;


    void Awake()
    {
        collectableIcons = new List<GameObject>();
    }

    public void InitializeIcons(int numIcons)
    {
        actualIcon = 0;

        // The first icon sits at x = -295 in the container, so with spacing 100 and four icons the
        // x values are -295, -195, -95 and 5.
        Vector3 position = new Vector3(-295, 0, 0);
        for (int x = 0; x < numIcons; x++)
        {
            GameObject go = Instantiate(CollectableIcon, container);
            go.SetActive(false);
            go.name += x;

            go.GetComponent<RectTransform>().localPosition = position;
            go.SetActive(true);

            position.x += distBetweenIcons;
            collectableIcons.Add(go);
        }
    }

    public void SetIcon(Sprite sprite)
    {
        // Each call needs a free slot, so between LockIcons calls at most as many icons can be set
        // as were created.
        collectableIcons[actualIcon].GetComponent<Image>().sprite = sprite;
        actualIcon++;
    }

    public Sprite[] GetCurrentIcons(){

        List<Sprite> icons = new List<Sprite>();
        
        for (int x = 0; x < actualIcon; x++)
        {
            icons.Add(collectableIcons[x].GetComponent<Image>().sprite);
        }

        return icons.ToArray();
    }

    public void LockIcons()
    {
        for (int x = 0; x < collectableIcons.Count; x++)
        {
            collectableIcons[x].GetComponent<Image>().sprite = lockedCollectable;
        }
        actualIcon = 0;
    }

}
