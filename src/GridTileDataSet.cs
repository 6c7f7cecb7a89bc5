/*
 * Serializable pair linking a grid tile type to its card sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class GridTileDataSet
{
    public EGridTileType GridTileType;
    public Sprite GridTileSprite;
}
