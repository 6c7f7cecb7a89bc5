/*
 * Asset holding tutorial integer lists for disallowed AI tile placements and initial cards.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialSetup : ScriptableObject
{
    [Header("Tile Placement")]
    public List<int> NonAllowedAITilePlacement = new List<int>();

    [Header("Initial Cards")]
    public List<int> InitialCards = new List<int>();
}
