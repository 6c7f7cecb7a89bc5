/*
 * Holds the game's player and card color definitions as a Unity ScriptableObject asset. The
 * constructor seeds one player definition per EPlayerColor value and one card definition per
 * ECardColor value except None. When an asset is loaded, Unity's serialized values replace these
 * defaults. Lookups search the lists by color id, or by position for player colors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CardColorDefinition
{
    /// <summary>
    /// Serialized but only readable through ColorId, so a card definition's id is fixed by the
    /// constructor or the asset data.
    /// </summary>
    [SerializeField] private ECardColor m_ColorId;
    public ECardColor ColorId { get => m_ColorId; }

    public Color MainColor;
    public Color HighlightColor;

    public CardColorDefinition(ECardColor aColorId)
    {
        m_ColorId = aColorId;
    }
}

public class ColorBank : ScriptableObject
{
    #region Public Fields
    [Tooltip("Contains player color data for each player color type.")]
    public List<PlayerColorDefinition> PlayerColorDefinitions;

    [Tooltip("Contains card color data for each card color type.")]
    public List<CardColorDefinition> CardColorDefinitions;

    [Tooltip("The default color order, from most to least priority")]
    public EPlayerColor[] DefaultColorOrder = new EPlayerColor[] { EPlayerColor.Green, EPlayerColor.Grey, EPlayerColor.Yellow, EPlayerColor.Red, EPlayerColor.Blue };
    #endregion Public Fields

    #region Constructor
    public ColorBank()
    {
        PlayerColorDefinitions = new List<PlayerColorDefinition>();
        // Unlike card colors, no value is skipped here, so EPlayerColor.None also gets a player
        // definition.
        foreach (EPlayerColor colorType in Enum.GetValues(typeof(EPlayerColor)))
        {
            PlayerColorDefinitions.Add(new PlayerColorDefinition(colorType));
        }

        CardColorDefinitions = new List<CardColorDefinition>();
        foreach (ECardColor colorType in Enum.GetValues(typeof(ECardColor)))
        {
            // None is skipped, so GetCardColorDefinition(ECardColor.None) finds nothing unless the
            // asset adds such an entry.
            if(colorType == ECardColor.None)
            {
                continue;
            }
            CardColorDefinitions.Add(new CardColorDefinition(colorType));
        }
    }
    #endregion Constructor

    #region Public methods
    public EPlayerColor GetPlayerColorTypeAt(int aIndex)
    {
        // Out-of-range indices return None instead of throwing; with 5 definitions, index 5 or -1
        // both give None.
        if (aIndex < 0 || aIndex >= PlayerColorDefinitions.Count)
            return EPlayerColor.None;

        return PlayerColorDefinitions[aIndex].ColorId;
    }

    public PlayerColorDefinition GetPlayerColorDefinition(EPlayerColor aColor)
    {
        // List.Find returns null when no definition has that id; if ids repeat, the first match in
        // list order wins.
        return PlayerColorDefinitions.Find(definition => definition.ColorId == aColor);
    }

    public CardColorDefinition GetCardColorDefinition(ECardColor aColor)
    {
        return CardColorDefinitions.Find(definition => definition.ColorId == aColor);
    }
    #endregion Public Methods
}
