/*
 * Moves this UI element's RectTransform to its parent's origin every time the object is enabled.
 */
using UnityEngine;

public class AdjustToZero : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<RectTransform>().localPosition = Vector3.zero;
    }
}
