/*
 * Maps grid tile types and score types to sprites through two lists edited in the inspector and
 * stored in a ScriptableObject asset. Each lookup scans its list in order and returns the sprite
 * of the first entry whose type matches, or null when no entry matches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScreenResourceDataSet : ScriptableObject
{
    [Header("Tile Icons")]
    [SerializeField] private List<TileIconData> m_TileIcons = new List<TileIconData>();

    [Header("Score Icons")]
    [SerializeField] private List<ScoreIconData> m_ScoreIconData = new List<ScoreIconData>();


    /// <summary>
    /// If a type is listed twice, the earlier entry wins and the later one is never returned.
    /// </summary>
    public Sprite GetTileIconByTileType(EGridTileType aGridTileType)
    {
        for (int ii = 0; ii < m_TileIcons.Count; ii++)
        {
            if (m_TileIcons[ii].TileType == aGridTileType)
            {
                return m_TileIcons[ii].IconSprite;
            }
        }

        return null;
    }

    public Sprite GetScoreCategoryIcon(EScoreType aScoreType)
    {
        for (int ii = 0; ii < m_ScoreIconData.Count; ii++)
        {
            if (m_ScoreIconData[ii].ScoreType == aScoreType)
            {
                return m_ScoreIconData[ii].IconSprite;
            }
        }

        return null;
    }
}

[System.Serializable]
public class TileIconData
{
    public EGridTileType TileType;
    public Sprite IconSprite;
}

[System.Serializable]
public class ScoreIconData
{
    public EScoreType ScoreType;
    public Sprite IconSprite;
}
