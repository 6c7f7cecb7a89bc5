/*
 * Sorts lists of card previews with comparers from CardComparerFactory and remembers the last
 * method and modifier so they can be saved to user settings and player board data. InitializeSort
 * applies a given modifier before sorting, while the public SortCards changes the comparer's
 * modifier when the same method is picked again; both end in the private SortCards, which records
 * the state that SaveSortConfiguration writes.
 */
using LorvaTor;
using System.Collections.Generic;
using UnityEngine;

public enum ESortingMethod
{
    None,   // always keep this one first
    Chronological,
    Playability,
    Cost,
    CardColor,
    Tags,

    Max,
}

public class CardSorter
{
    private int m_CurrentModifier = 0;

    /// <summary>
    /// Stays None until a sort has run, and SaveSortConfiguration writes nothing while it is None.
    /// </summary>
    private ESortingMethod m_CurrentSortingMethod = ESortingMethod.None;

    /// <summary>
    /// Sets the given modifier on the shared comparer without changing it further, for restoring a
    /// saved order; a method with no comparer leaves the list and the remembered state untouched.
    /// </summary>
    public void InitializeSort(ref List<CardPreview> aCards, ESortingMethod aSortingMethod, int aSortingModifier)
    {
        BaseCardComparer cardComparer = CardComparerFactory.GetCardComparer(aSortingMethod);
        if (null != cardComparer)
        {
            cardComparer.Modifier = aSortingModifier;
            SortCards(ref aCards, aSortingMethod, cardComparer);
        }
    }

    public void SortCards(ref List<CardPreview> aCards, ESortingMethod aSortingMethod)
    {
        BaseCardComparer cardComparer = CardComparerFactory.GetCardComparer(aSortingMethod);
        if (null != cardComparer)
        {
            // Picking the method already in use changes its modifier, e.g. choosing Cost twice
            // flips its direction, while CardColor and Tags rotate to a different starting value.
            if (m_CurrentSortingMethod == aSortingMethod)
            {
                cardComparer.ChangeModifier();
            }
            SortCards(ref aCards, aSortingMethod, cardComparer);
        }
    }

    private void SortCards(ref List<CardPreview> aCards, ESortingMethod aSortingMethod, BaseCardComparer aCardComparer)
    {
        aCards.Sort(aCardComparer);
        // Save status to know what was the last used sorting method when the prompt is opened again
        m_CurrentModifier = aCardComparer.Modifier;
        m_CurrentSortingMethod = aSortingMethod;
    }

    public void SaveSortConfiguration(EViewCardsScreenState state, int playerId)
    {
        // User Settings
        if (m_CurrentSortingMethod != ESortingMethod.None)
        {
            // User defaults are written only for online games or when the local player is human;
            // the board data below is written whenever a sort has been recorded.
            if (MonoSingleton<GameManager>.Instance.Game.GameInfo.IsOnline || (MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(playerId).PlayingAgent is TM_HumanAgent))
            {
                if (state == EViewCardsScreenState.ViewHandCards || state == EViewCardsScreenState.ViewHandCardsDuringAction)
                {
                    MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.CardSortingMethod = m_CurrentSortingMethod;
                    MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.CardSortingModifier = m_CurrentModifier;
                }
                else
                {
                    MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.PlayedCardSortingMethod = m_CurrentSortingMethod;
                    MonoSingleton<ApplicationManager>.Instance.Configuration.UserData.PlayedCardSortingModifier = m_CurrentModifier;
                }
            }

            // Player settings
            TM_PlayerBoardData boardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(playerId);
            if (state == EViewCardsScreenState.ViewHandCards || state == EViewCardsScreenState.ViewHandCardsDuringAction)
            {
                boardData.CardSortingMethod = m_CurrentSortingMethod;
                boardData.CardSortingModifier = m_CurrentModifier;
            }
            else
            {
                boardData.PlayedCardSortingMethod = m_CurrentSortingMethod;
                boardData.PlayedCardSortingModifier = m_CurrentModifier;
            }
        }
    }
}
