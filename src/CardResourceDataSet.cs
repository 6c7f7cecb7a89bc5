/*
 * Asset holding four lists that map resource types, tags, grid tiles and global parameters to
 * sprites for the card UI, plus a color for each tag. Each getter scans its list in order and
 * returns the first matching entry, so a later entry with a duplicate key is never reached. Sprite
 * getters return null when nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardResourceDataSet : ScriptableObject
{
    [Header("Resources")]
    [SerializeField]
    private List<ResourceDataSet> m_ResourceDataSets = new List<ResourceDataSet>();

    [Header("Tags")]
    [SerializeField]
    private List<TagDataSet> m_TagDataSets = new List<TagDataSet>();

    [Header("Grid Tiles")]
    [SerializeField]
    private List<GridTileDataSet> m_GridTileDataSets = new List<GridTileDataSet>();

    [Header("Global Parameters")]
    [SerializeField]
    private List<GlobalParamDataSet> m_GlobalParamDataSets = new List<GlobalParamDataSet>();

    public Sprite GetGlobalParamSpriteByGlobalParamType(EGlobalParameter aGlobalParameter)
    {
        for (var i = 0; i < m_GlobalParamDataSets.Count; i++)
        {
            if (m_GlobalParamDataSets[i].GlobalParameter == aGlobalParameter)
            {
                return m_GlobalParamDataSets[i].GlobalParamSprite;
            }
        }

        return null;
    }

    public Sprite GetTileSpriteByTileType(EGridTileType aGridTileType)
    {
        for (var i = 0; i < m_GridTileDataSets.Count; i++)
        {
            if (m_GridTileDataSets[i].GridTileType == aGridTileType)
            {
                return m_GridTileDataSets[i].GridTileSprite;
            }
        }

        return null;
    }

    public Sprite GetTagSpriteByTagType(ETagType aTagType)
    {
        for (var i = 0; i < m_TagDataSets.Count; i++)
        {
            if (m_TagDataSets[i].TagType == aTagType)
            {
                return m_TagDataSets[i].TagSprite;
            }
        }

        return null;
    }

    public Color GetTagColorByTagType(ETagType aTagType)
    {
        for (var i = 0; i < m_TagDataSets.Count; i++)
        {
            if (m_TagDataSets[i].TagType == aTagType)
            {
                return m_TagDataSets[i].Color;
            }
        }

        // Unlisted tags fall back to white, the same as the TagDataSet default, so the tint leaves
        // the icon's colors unchanged.
        return Color.white;
    }

    public Sprite GetResourceSpriteByResourceType(EResourceType aResourceType)
    {
        for (var i = 0; i < m_ResourceDataSets.Count; i++)
        {
            if (m_ResourceDataSets[i].ResourceType == aResourceType)
            {
                return m_ResourceDataSets[i].ResourceSprite;
            }
        }

        return null;
    }
}
