/*
 * Serializable tag entry: an icon sprite plus a tint, white by default.
 */
using System;
using UnityEngine;

[Serializable]
public class TagDataSet
{
    public ETagType TagType;
    public Sprite TagSprite;
    public Color Color = Color.white;
}
