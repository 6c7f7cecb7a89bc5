/*
 * Plain data carriers describing which of a player's cards to show, with an optional title
 * localization id and a completion callback. The constructors accept a ready list of card data, a
 * single card wrapped into a one-element list, or a list of ids that all share one
 * blue-card-action flag.
 */
using System.Collections.Generic;

public class OpponentCardData
{
    public int CardID;
    public bool IsBlueCardAction;

    public OpponentCardData(int aCardID, bool aIsBlueCardAction)
    {
        CardID = aCardID;
        IsBlueCardAction = aIsBlueCardAction;
    }
}

public class ShowOpponentCardInitInfo
{
    public int PlayerID;
    public List<OpponentCardData> Cards;
    public string TitleLocID;
    public System.Action OnComplete;

    public ShowOpponentCardInitInfo(int aPlayerID, List<OpponentCardData> aCards, string aTitleLocID = "", System.Action aOnComplete = null)
    {
        PlayerID = aPlayerID;
        Cards = aCards;
        TitleLocID = aTitleLocID;
        OnComplete = aOnComplete;
    }

    public ShowOpponentCardInitInfo(int aPlayerID, int aCardID, bool aBlueCardAction, string aTitle = "", System.Action aOnComplete = null) : this(aPlayerID, new List<OpponentCardData>() { new OpponentCardData(aCardID, aBlueCardAction) }, aTitle, aOnComplete)
    {
    }

    /// <summary>
    /// Builds a new list in the same order as aCardIDs, with every card given the same
    /// aAllBlueCardAction flag.
    /// </summary>
    public ShowOpponentCardInitInfo(int aPlayerID, List<int> aCardIDs, bool aAllBlueCardAction = false, string aTitleLocID = "", System.Action aOnComplete = null)
    {
        List<OpponentCardData> cardDatas = new List<OpponentCardData>();

        foreach (int cardId in aCardIDs)
        {
            cardDatas.Add(new OpponentCardData(cardId, aAllBlueCardAction));
        }

        PlayerID = aPlayerID;
        Cards = cardDatas;
        TitleLocID = aTitleLocID;
        OnComplete = aOnComplete;
    }
}
