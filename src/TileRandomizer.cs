/*
 * Chooses which visual variant to show for a board tile so that nearby tiles of the same type tend
 * to differ. RandomizeTile rebuilds a per-variant count of same-type tiles among the slots
 * returned by GetTileSlotsInRange(aTileID, 1). It keeps the least-used variant indices, hides
 * every variant and activates one of the kept ones at random. If a rotator is set, it is also spun
 * to a random angle. The index it activates is returned.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using LorvaTor;

public class TileRandomizer : MonoBehaviour
{
    public GameObject[] GameObjectArray;
    public GameObject GameObjectRotator;

    Dictionary<int, int> m_TileVarietyValue = new Dictionary<int, int>();

    System.Random Randomizer;

    public void ResetTileVariancePoints()
    {
        m_TileVarietyValue = new Dictionary<int, int>();

        for (int i = 0; i < GameObjectArray.Length; i++)
        {
            m_TileVarietyValue[i] = 0;
        }
    }

    public int RandomizeTile(int aTileID, EGridTileType aTileType)
    {
            
        if(Randomizer == null)
        {
            // The seed comes from a new GUID on first use, so each randomizer differs.
            Randomizer = new System.Random(Guid.NewGuid().GetHashCode());
        }

        ResetTileVariancePoints();
        TM_GridSlotTileData tilePtr = GameManager.Instance.Game.GameData.BoardData.GetGridElementByID(aTileID);
        if (tilePtr != null)
        {

            var gridTileList = GameManager.Instance.Game.GameData.BoardData.GetTileSlotsInRange(aTileID, 1);
            foreach (TM_GridSlotTileData gridTile in gridTileList)
            {
                if (gridTile.PlacedTile != null && gridTile.PlacedTile.TileType == aTileType)
                {
                    // A neighbour's TileVarianceID is read as a key into the counts, so it must
                    // lie from 0 to GameObjectArray.Length - 1, or the lookup throws
                    // KeyNotFoundException.
                    m_TileVarietyValue[GameManager.Instance.Game.Board.GetTileByID(gridTile.Infos.TileID).TileVarianceID]++;
                }

            }
        }



        List<int> RandomListTile = new List<int>();

        int lMin = 9999;

        // Example: counts {0:2, 1:0, 2:0} leave the list [1, 2], and one of those two is then
        // picked.
        foreach (KeyValuePair<int, int> kvp in m_TileVarietyValue)
        {
            if (kvp.Value < lMin)
            {
                lMin = kvp.Value;
                RandomListTile.Clear();
                RandomListTile.Add(kvp.Key);
            }
            else if (kvp.Value == lMin)
            {
                RandomListTile.Add(kvp.Key);
            }
        }


        foreach (GameObject tmpObject in GameObjectArray)
        {
            tmpObject.SetActive(false);
        }

        if (GameObjectRotator != null)
        {
        	GameObjectRotator.transform.localRotation = Quaternion.AngleAxis(Randomizer.Next(0, 360), Vector3.forward);
        }

        int lRand = RandomListTile[Randomizer.Next(0, RandomListTile.Count)];
        GameObjectArray[lRand].SetActive(true);

        return lRand;
    }
}
