/*
 * Serializable player color entry with colors, a localization id, and a method that returns the
 * localized name, optionally wrapped in a color tag.
 */
using System;
using LorvaTor.Localization;
using UnityEngine;

[Serializable]
public class PlayerColorDefinition
{
    [SerializeField] private EPlayerColor m_ColorId;
    public EPlayerColor ColorId { get => m_ColorId; private set => m_ColorId = value; }
    public Color MainColor;
    public Color HighlightColor;
    public string LocalizationId;

    public PlayerColorDefinition(EPlayerColor aColorId)
    {
        ColorId = aColorId;
    }

    public String GetLocalizedName(bool aIsNameColored = true)
    {
        var localizedName = LocalizationInterface.GetLocalizedText(LocalizationId);
        if (aIsNameColored)
        {
            // The color is written as an RGBA hex string, so opaque pure red gives
            // "<color=#FF0000FF>" + name + "</color>".
            localizedName = "<color=#" + UnityEngine.ColorUtility.ToHtmlStringRGBA(MainColor) + ">" + localizedName + "</color>";
        }
        return localizedName;
    }
}
