/*
 * Serializable pair linking a global parameter to the sprite shown for it.
 */
using System;
using UnityEngine;

[Serializable]
public class GlobalParamDataSet
{
    public EGlobalParameter GlobalParameter;
    public Sprite GlobalParamSprite;
}
