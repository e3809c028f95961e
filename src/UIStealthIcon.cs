using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the icon of the current stealth level, e.g. level 0 shows stealthIcons[0].
/// </summary>
public class UIStealthIcon : MonoBehaviour
{
    public Image icon;
    public Sprite[] stealthIcons;

    public void SetStealthIcon(int stealthLvl)
    {
        icon.sprite = stealthIcons[stealthLvl];
    }
}
