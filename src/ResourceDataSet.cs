/*
 * Serializable pair linking a resource type to its card sprite.
 */
using System;
using UnityEngine;

[Serializable]
public class ResourceDataSet
{
    public EResourceType ResourceType;
    public Sprite ResourceSprite;
}
