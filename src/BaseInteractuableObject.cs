/*
 * Base for usable objects: CanActionate starts false, subclasses clear it on use, and
 * CountToActionateAgain sets it true after Delay seconds.
 */
using System.Collections;
using UnityEngine;

public abstract class BaseInteractuableObject : MonoBehaviour
{

    public float Delay;
    protected bool CanActionate = false;

    public abstract void Actionate();

    public IEnumerator CountToActionateAgain()
    {
        yield return new WaitForSeconds(Delay);

        CanActionate = true;
    }
}
