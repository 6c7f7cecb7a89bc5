/*
 * Reveals cards from the top of the action deck, lets the player keep some of them, optionally for
 * a price, and discards the rest. The human path peeks without drawing and shows a selection
 * screen. It then records the revealed cards, the kept cards and any resources to spend in the
 * action event. The AI path draws through GetEvaluableGameData(false) and keeps the highest-valued
 * cards. HandleGameActionEvent then draws from the live deck, logs any ID mismatch with the
 * recorded cards, fills the hand, charges resources when not free, discards the rest and builds
 * the HUD sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using TorsaNix.Utils;
using DG.Tweening;
using LorvaTor;

public class DrawAndSelectCardsPlayerAction : PlayerAction
{
    int m_NumCardsToDraw;
    int m_NumCardsToKeep;
    int m_CardID;
    /// <summary>
    /// When false, kept cards are bought: the AI is charged per kept card, and a human spends the
    /// resources chosen on the screen.
    /// </summary>
    bool m_IsFree;
    /// <summary>
    /// When false, the cards are only shown: nothing is kept, and every revealed card ends up
    /// discarded.
    /// </summary>
    bool m_CanTakeCard;

    /// <summary>
    /// Revealed card IDs: peeked on the human path, drawn from the evaluation data on the AI path.
    /// </summary>
    protected List<int> m_CardsToDraw = new List<int>();

    public DrawAndSelectCardsPlayerAction(int aPlayerID, int aCardID, int aNumCardsToDraw, int aNumCardsToKeep, bool aIsFree, bool aCanTakeCard ) : base( aPlayerID )
    {
        m_CardID = aCardID;
        m_NumCardsToDraw = aNumCardsToDraw;
        m_NumCardsToKeep = aNumCardsToKeep;
        m_IsFree = aIsFree;
        m_CanTakeCard = aCanTakeCard;
    }

    /// <summary>
    /// Shortcut for a free draw where cards may be kept.
    /// </summary>
    public DrawAndSelectCardsPlayerAction( int aPlayerID, int aCardID, int aNumCardsToDraw, int aNumCardsToKeep ) :
        this( aPlayerID, aCardID, aNumCardsToDraw, aNumCardsToKeep, true, true )
    {
    }

    protected override bool EvaluateCanPlayActionSpecific()
    {
        // This megacredit check applies only to AI players and does not look at m_IsFree.
        if ( GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).PlayingAgent is TM_AIAgent && GetEvaluableGameData(false).GetPlayerBoardData(PlayerID).ResourceBank[ EResourceType.MegaCredit ].Quantity < GameManager.Instance.Game.GameData.CardPurchaseCost )
            return false;

        return !CannotDrawEnoughCards();
    }

    public override void AskUserForInput(Action aCallback)
    {
        TM_Game lGame = GameManager.Instance.Game;
        TM_GameData lGameData = lGame.GameData;

        SetEndOfPlayCallback(aCallback);
        TM_HumanAgent lAgent = lGame.GameInfo.GetPlayerWithLocalId(PlayerID).Agent as TM_HumanAgent;

        lAgent.ClearSelectedCards();
        lAgent.NumCardsToSelect = m_NumCardsToKeep;

        // Peeking leaves the deck as it is; the actual draw happens in HandleGameActionEvent,
        // which compares its result against these IDs.
        m_CardsToDraw = lGameData.PeekActionCards(m_NumCardsToDraw);

        CardSelectionScreen.InitializationData initData = new CardSelectionScreen.InitializationData()
        {
            AvailableCards = m_CardsToDraw,
            State = m_IsFree ? m_CanTakeCard ? ESelectCardsState.SelectCards : ESelectCardsState.ViewOnly : ESelectCardsState.BuyCards ,
            OnCardsSelectedCallback = OnCardsSelected,
            PlayerBoardData = lGameData.GetPlayerBoardData(PlayerID),
            Agent = lAgent ,
            CardPurchaseCost = lGameData.CardPurchaseCost
        };

        lGame.HUD.HUDScreenManager.ShowScreen( EScreen.CardSelectionScreen, "", initData );
    }

    protected virtual void OnCardsSelected()
    {
        GameActionEvent lActionEvent = GetActionEvent();
        TM_HumanAgent lAgent = GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(PlayerID).PlayingAgent as TM_HumanAgent;

        lActionEvent.Cards = m_CardsToDraw;
        // With m_CanTakeCard false, any selection is ignored and an empty list is recorded.
        lActionEvent.ChosenCards = m_CanTakeCard ? new List<int>( lAgent.SelectedCardIDs ) : new List<int>();
        lAgent.ClearSelectedCards();

        lActionEvent.IsCardFree = m_IsFree;
        if ( !m_IsFree )
        {
            // Paid draws forward the resources picked on the screen, so HandleGameActionEvent can
            // apply them.
            lActionEvent.ResourcesToSpend.AddRange( lAgent.ResourcesToSpend);
        }

        ConsumeEndOfPlayCallback();
    }

    protected override float EvaluateAICostSpecific()
    {
        if ( !m_IsFree )
        {
            // A paid draw costs the keep count times the minimum card value; for example, keeping
            // 2 with CardMinimumValue 4 costs 8.
            return m_NumCardsToKeep * m_PlayerDynamicValues.CardMinimumValue;
        }

        return 0.0f;
    }

    public override float EvaluateAIValueSpecific()
    {
        GameActionEvent lActionEvent = GetActionEvent();

        if ( CannotDrawEnoughCards() )
            return 0;

        TM_GameData lGameData = GetEvaluableGameData(false);
        // Draws from the game data returned by GetEvaluableGameData(false), not from GameManager's
        // game data used in HandleGameActionEvent.
        m_CardsToDraw = lGameData.DrawActionCards( m_NumCardsToDraw );

        Dictionary<int, float> lCardIDWithAIValueMap = new Dictionary<int, float>();
        
        //Evaluate all cards like we play them and then take xx highest values 
        for ( int i = 0; i < m_CardsToDraw.Count; i++ )
        {
            int lCardId = m_CardsToDraw[ i ];
            // Each revealed card is valued as if played, and the using block disposes the
            // temporary action once its value is read.
            using ( CardPlayerAction lCardPlayerAction = new CardPlayerAction( PlayerID, m_CardsToDraw[ i ], false ) )
            {
                AddChildAction(lCardPlayerAction);
                lCardIDWithAIValueMap.Add( lCardId, lCardPlayerAction.GetAIValue() );
            }
        }

        if ( m_CanTakeCard )
        {
            // Keeps the highest-valued cards; for example, values {A:7, B:2, C:5} with 2 to keep
            // choose A and C.
            IEnumerable<int> lTopCardIds = lCardIDWithAIValueMap.OrderByDescending( entry => entry.Value ).Take( m_NumCardsToKeep ).Select( entry => entry.Key );
            lActionEvent.ChosenCards = lTopCardIds.ToList();
        }
        else
        {
            lActionEvent.ChosenCards = new List<int>();
        }

        lActionEvent.Cards = m_CardsToDraw;
        lActionEvent.IsCardFree = m_IsFree;

        // The value is draw count times CardDrawn, plus keep count times FreeCardValue or
        // CardMinimumValue when cards may be kept. For example, drawing 4 with CardDrawn 1 and
        // keeping 1 free at FreeCardValue 3 gives 4 + 3 = 7.
        float lCmptValue = m_NumCardsToDraw * m_PlayerDynamicValues.CardDrawn;

        float lAddedTruth = 0;

        if ( m_CanTakeCard )
        {
            lAddedTruth = m_IsFree ? m_PlayerDynamicValues.FreeCardValue : m_PlayerDynamicValues.CardMinimumValue;
        }

        lCmptValue += m_NumCardsToKeep * lAddedTruth;

        return lCmptValue;
    }

    public override GameActionEvent CreateActionEventSpecific()
    {
        GameActionEvent lActionEvent = new GameActionEvent(PlayerID, GameManager.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int)EActionType.DrawAndSelectCards);

        // Only paid draws get a resource list; every later use of ResourcesToSpend in this class
        // is guarded by the not-free check.
        if ( !m_IsFree )
            lActionEvent.ResourcesToSpend = new List<ResourceInformation>(2);

        return lActionEvent;
    }

    public override bool RequireInputToCompleteAction( GameActionEvent aGameActionEvent )
    {
        // An event with no recorded cards has not been through selection yet.
        return aGameActionEvent.Cards.Count == 0;
    }

    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        TM_Game lGame = GameManager.Instance.Game;
        TM_GameData lGameData = lGame.GameData;
        TM_PlayerBoardData playerBoardData = lGameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);

        // Draws as many cards as the event recorded. A mismatch is only logged, and the recorded
        // IDs are still the ones kept and discarded below.
        List<int> lDrawnCards = lGameData.DrawActionCards(aGameActionEvent.Cards.Count);

        for ( int i = 0; i < lDrawnCards.Count; ++i )
        {
            if ( lDrawnCards[ i ] != aGameActionEvent.Cards[ i ] ) // the ID of drawn cards are not the same as in the action
            {
                AsmoLogger.Fatal( "BugTracking", "Not good card drawn in Draw and Select Cards player action" );
            }
        }

        if ( m_CanTakeCard )
        {
            playerBoardData.AddCardsToHand( aGameActionEvent.ChosenCards );
        }

        if ( !aGameActionEvent.IsCardFree )
        {
            if ( GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId( PlayerID ).PlayingAgent is TM_AIAgent )
            {
                // The AI path never fills ResourcesToSpend, so the megacredit charge is added here
                // as minus cost times kept cards. For example, cost 3 with 2 kept adds -6.
                ResourceHelper.AddOrUpdate( aGameActionEvent.ResourcesToSpend, EResourceType.MegaCredit, false,
                                           -GameManager.Instance.Game.GameData.CardPurchaseCost * aGameActionEvent.ChosenCards.Count );
            }
            playerBoardData.ResourceBank.UpdateResources( aGameActionEvent.ResourcesToSpend );
        }

        // Every revealed card that was not kept is discarded; with m_CanTakeCard false, that is
        // all of them.
        List<int> lDiscardedCards = aGameActionEvent.Cards.Except( aGameActionEvent.ChosenCards ).ToList();
        lGameData.DiscardActionCards( lDiscardedCards );

        // Reloads and empty selections skip the HUD sequence.
        if ( lGame.GameFlow.IsReloadingGame || !aGameActionEvent.ChosenCards.Any() )
        {
            aCallback?.Invoke();
        }
        else
        {
            HUD_PlayerTray lPlayerTray = lGame.HUD.PlayerTray;
            HUD_PlayerTabs lPlayerTabs = lGame.HUD.PlayerTabs;

            Sequence lSequence = DOTween.Sequence();

            if ( !aGameActionEvent.IsCardFree )
            {
                for ( int i = 0; i < aGameActionEvent.ResourcesToSpend.Count; i++ )
                {
                    ResourceInformation lResourceToSpend = aGameActionEvent.ResourcesToSpend[ i ];
                    EResourceType lResourceType = (EResourceType)lResourceToSpend.ResourceType;
                    int lFinalAmount = lResourceToSpend.IsProdResource ? playerBoardData.ResourceBank[ lResourceType ].ProductionQuantity : playerBoardData.ResourceBank[ lResourceType ].Quantity;
                    // lDifference is the final amount minus the spent quantity; for example, final
                    // 10 with quantity -3 gives 13. The tray animation uses it only while the tray
                    // shows this player.
                    int lDifference = lFinalAmount - lResourceToSpend.Quantity;

                    lSequence.AppendCallback( () =>
                    {
                        if ( lPlayerTray.IsCurrentlyDisplayingPlayer( PlayerID ) )
                        {
                            lPlayerTray.GetResourceAnimationSequence( lResourceType, lResourceToSpend.IsProdResource, lFinalAmount, lDifference )
                                         .Play();
                        }
                    } );
                    lSequence.Append( lPlayerTabs.GetResourceQuantityChangeSequence( PlayerID, EResourceType.MegaCredit, false, lResourceToSpend.Quantity ) );
                }
            }

            lSequence.Append( lPlayerTray.GetReceiveHandCardsSequence( aGameActionEvent.ChosenCards.Count, playerBoardData.HandCards.Count ) );

            lSequence.AppendCallback( () =>
            {
            } );

            // The callback runs right after the sequence is built, without waiting for it to
            // finish.
            aCallback?.Invoke();
        }
    }

    private bool CannotDrawEnoughCards()
    {
        // True when the live deck holds fewer action cards than this action must reveal.
        return GameManager.Instance.Game.GameData.CountRemaningActionCard() < m_NumCardsToDraw;
    }
}
