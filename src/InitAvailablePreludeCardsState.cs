/*
 * Deals prelude card choices. Begin walks the players in generation order and stores on each board
 * the list returned by GetAvailablePreludeCards. By default that method draws
 * m_PreludeCardsCountToDraw prelude cards, which is 4 unless changed on the asset.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using LorvaTor.StateMachine;
using TMPreludeCardsList = System.Collections.Generic.List<int>;

[Serializable]
[CreateAssetMenu(menuName = "State Machine/Prelude Phase/InitAvailablePreludeCardsState")]
public class InitAvailablePreludeCardsState : USerializableState
{
    [SerializeField]
    [Tooltip("Amount of prelude cards to draw at the start of the phase.")]
    private int m_PreludeCardsCountToDraw = 4;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        TM_Game game = aServiceProvider.GetCurrentGame();
        TM_GameData gameData = game.GameData;

        List<int> generationPlayerOrder = game.GameInfo.GenerationPlayerOrder;
        TMPreludeCardsList availableCardsList = null;

        for (int i = 0; i < generationPlayerOrder.Count; i++)
        {
            availableCardsList = this.GetAvailablePreludeCards(gameData);
            gameData.GetPlayerBoardData(generationPlayerOrder[i]).SetAvailablePreludeCards(availableCardsList);
        }
    }

    public override void Update()
    {
        
    }

    public override void End()
    {
        
    }

    /// <summary>
    /// This is virtual so a subclass can change how each player's list is built. It is called once
    /// per player.
    /// </summary>
    protected virtual TMPreludeCardsList GetAvailablePreludeCards(TM_GameData aGameData)
    {
        return aGameData.DrawPreludeCards(this.m_PreludeCardsCountToDraw);
    }
}
