/*
 * Serializable pair linking a card requirement kind to its display prefab.
 */
using System;
using UnityEngine;

[Serializable]
public class CardRequirementEffectUIData
{
    public ECardRequirement CardRequirement;
    public GameObject CardRequirementPrefab;
}
