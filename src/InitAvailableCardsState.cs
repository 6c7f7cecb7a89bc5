/*
 * Starts a research phase by dealing m_CardCountToDraw action cards to each player in generation
 * order and storing them as that player's available cards. Before dealing, it checks that the pile
 * holds enough cards for everyone. If not, it deals nothing; unless a game is reloading, it also
 * pauses the game flow and shows a popup whose OK button resumes it.
 */
using System;

using UnityEngine;

using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.StateMachine;
using LorvaTor.ScreenModule;

using TMCardsList = System.Collections.Generic.List<int>;

public class InitAvailableCardsState : USerializableState
{
    public int CardCountToDraw => m_CardCountToDraw;

    [SerializeField]
    [Tooltip("Amount of cards to draw at the start of the phase.")]
    private int m_CardCountToDraw = 4;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        TM_Game game = aServiceProvider.GetCurrentGame();
        TM_GameData gameData = game.GameData;
        // The cards needed are the draw count times the player count: 4 cards and 3 players need
        // 12, and 11 remaining stops the deal.
        var generationOrder = game.GameInfo.GenerationPlayerOrder;

        // Vérifie s'il y a assez de cartes restantes dans la pile pour continuer la premiere phase de recherche :
        if (gameData.CountRemaningActionCard() < m_CardCountToDraw * generationOrder.Count)
        {
            var gameFlow = game.GameFlow;
            // During a reload no popup is shown, but the early return still skips the deal.
            if (false == gameFlow.IsReloadingGame)
            {
                gameFlow.Pause();
                var popupInfo = new GenericPopupInfo
                {
                    OkButtonCallback = () => gameFlow.Resume(false)
                };
                GenericPopup.Show(EGenericPopupPreset.YesOnly, string.Format(LocalizationInterface.GetLocalizedText("GameMessage/NoCardsResearch"), new object[] { }), popupInfo);
            }
            return;
        }

        TMCardsList availableCardsList = null;
        for (int i = 0; i < generationOrder.Count; i++)
        {
            // Each pass draws a set for the player at that position in generation order.
            availableCardsList = gameData.DrawActionCards(m_CardCountToDraw);
            int playerID = generationOrder[i];
            gameData.GetPlayerBoardData(playerID).SetAvailableCards(availableCardsList);
        }
    }

    public override void Update()
    {

    }

    public override void End()
    {

    }
}
