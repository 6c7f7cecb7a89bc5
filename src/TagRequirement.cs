/*
 * Checks that the current local player has at least Value tags of TagType, letting temporary wild
 * tags cover a shortfall; always reported as fulfillable.
 */
using UnityEngine;

using LorvaTor;

[System.Serializable]
public class TagRequirement : TM_CardRequirement {
    public ETagType TagType;

    public override bool IsValid() {
        int id = GameManager.Instance.Game.GameInfo.CurrentPlayerLocalId;
        TM_PlayerBoardData data = GameManager.Instance.Game.GameData.GetPlayerBoardData(id);
        int tagsRemaining = Value - data.TagBank.GetTagQuantity(TagType, false);

        if(tagsRemaining > 0) {
            if(data.TagBank.TemporaryNumberOfWildTagsRemaining >= tagsRemaining) {
                // Spending here leaves fewer wilds for later tag requirements in the same
                // validation. Example: Value 3 with 1 tag and 2 wilds: the shortfall of 2 is
                // covered, and wilds drop to 0.
                data.TagBank.TemporaryNumberOfWildTagsRemaining -= tagsRemaining; //we take wilds
                return true;
            } else {
                return false; //Not allowed since there's not enough wild tag remaining for the check
            }
        }
        return true;
    }

    public override bool CanFulfillRequirement() {
        return true;
    }
}
