/*
 * Met when the current local player's used cards include at least one id from CardIdList. An empty
 * list never passes, and the requirement is always reported as fulfillable.
 */
using System.Collections.Generic;
using LorvaTor;
using UnityEngine;

[System.Serializable]
public class HaveCardRequirement : TM_CardRequirement {
    public List<int> CardIdList = new List<int>();

    public override bool IsValid() {
        int id = GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId;
        TM_PlayerBoardData data = GameManager.Instance.Game.GameData.GetPlayerBoardData(id);
        
        foreach(int cardId in CardIdList) {
            if(data.UsedCards.IndexOf(cardId) != -1) {
                return true;
            }
        }
        return false;
    }

    public override bool CanFulfillRequirement() {
        return true;
    }
}
