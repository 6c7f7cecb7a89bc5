/*
 * These are debug-menu commands for AI players. One parses a comma-separated list of card IDs and
 * adds those cards to the chosen AI player's hand. It also stores the list under that player in
 * the public ForcedCardsToPlayInOrder map, replacing any earlier list. The other builds the
 * dropdown of AI players by checking each player's agent type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LorvaTor;

public static class DebugAICheats
{
    //--------------------------------------------------------------------------
    public static Dictionary<int, List<int>> ForcedCardsToPlayInOrder = new Dictionary<int, List<int>>();

    //--------------------------------------------------------------------------
    [DebugAttribute(EDebugCategory.AI, "Add Card To Hand And Force To Play It")]
    static void AddCardToHandAndForceToPlayIt([DebugDropdown("GetAIPlayerList")]int aAIPlayerID, [DebugString(false)] string aCardIDs)
    {
        List<int> cardIDs = new List<int>();
        string[] ids = aCardIDs.Split(',');
        foreach(string s in ids)
        {
            int cardID;
            // Entries that fail to parse after trimming are skipped silently, so "3, x,7" gives
            // [3, 7]; an empty string gives an empty list.
            if (int.TryParse(s.Trim(), out cardID))
                cardIDs.Add(cardID);
        }

        GameManager.Instance.Game.GameData.GetPlayerBoardData(aAIPlayerID).AddCardsToHand(new List<int>(cardIDs));

        // The hand and the map each get their own list, so later edits to the map entry don't
        // touch the list that was passed to the hand.
        if (ForcedCardsToPlayInOrder.ContainsKey(aAIPlayerID))
            ForcedCardsToPlayInOrder[aAIPlayerID] = new List<int>(cardIDs);
        else
            ForcedCardsToPlayInOrder.Add(aAIPlayerID, new List<int>(cardIDs));
        
        if (!GameManager.Instance.Game.IsReplayDisabled)
        {
            GameManager.Instance.Game.IsReplayDisabled = true;
        }
    }

    /// <summary>
    /// Use by reflexion <see cref="DebugDropdownAttribute"/>
    /// </summary>
    static IEnumerable GetAIPlayerList()
    {
        TM_GameInfo gameInfo = GameManager.Instance.Game.GameInfo;
        List<int> aiPlayerLocalIDs = new List<int>();
        foreach (int playerLocalId in gameInfo.GetPlayersLocalIDs())
        {
            if (gameInfo.GetPlayerWithLocalId(playerLocalId).Agent is TM_AIAgent)
            {
                aiPlayerLocalIDs.Add(playerLocalId);
            }
        }
        return aiPlayerLocalIDs;
    }
}
