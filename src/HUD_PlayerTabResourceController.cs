/*
 * Rebuilds one player's row of pooled resource elements from a list of resource types, reading
 * each amount from that player's board data. SetResources recycles the previous elements first, so
 * repeated calls replace the row instead of appending to it.
 */
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Pooling;
using UnityEngine;

public class HUD_PlayerTabResourceController : MonoBehaviour
{
    /// <summary>
    /// Elements spawned from the pool, kept so ClearResources can return them.
    /// </summary>
    List<HUD_PlayerTabResourceElement>  playerTabResources = new List<HUD_PlayerTabResourceElement>();

    [SerializeField]
    HUD_PlayerTabResourceElement playerTabResourcePrefab;
    [SerializeField]
    Transform container;

    public void SetResources(List<EResourceType> aResources, int aPlayerID)
    {
        ClearResources();
        
        var playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(aPlayerID);

        for (int i = 0; i < aResources.Count; i++)
        {
            var resourceData = playerBoardData.ResourceBank[aResources[i]];
            // Initialize runs in the pool callback with the resource type and the amount read from
            // the bank.
            var playerTabResource = playerTabResourcePrefab.PoolInstantiate(container, false,  item => item.Initialize(aResources[i], resourceData.Quantity));
            playerTabResources.Add(playerTabResource);
        }
    }

    void ClearResources()
    {
        for (int i = 0; i < playerTabResources.Count; i++)
        {
            playerTabResources[i].PoolRecycle(true);
        }

        playerTabResources.Clear();
    }
}
