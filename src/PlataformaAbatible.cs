/*
 * Resettable object whose reset does nothing.
 */
using UnityEngine;

public class PlataformaAbatible : ResetableObject
{
    public override void ResetObject()
    {
    }
}
