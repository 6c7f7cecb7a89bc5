/*
 * Applies a chosen corporation to a player. HandleEvent first decides whether the corporation's
 * actions, effects and bonuses should be built. SetupStartingCorporation then, unless the game is
 * custom, resets the banks and applies starting resources and tags through
 * SetPlayerCorporationData, and builds the action objects when asked. It records the corporation
 * type on the board in every case. A Beginner corporation gets one MegaCredit production
 * afterwards, and the event status is updated last.
 */
using System.Collections.Generic;

using UnityEngine;

using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.StateMachine;

using TorsaNix.Utils;

using TMBlueCardAction = System.Collections.Generic.List<TM_CardAction>;

public class HandleStartingCorporationEventState : HandleEventState<StartingCorporationEvent>
{
    public override void HandleEvent(StartingCorporationEvent aEventToHandle)
    {
        // By default, actions are built only when the current provided event is a
        // StartingCardEvent.
        bool useActions = this._EventProvider.CurrentEvent is StartingCardEvent;

        // Outside tutorials, an AI player replaces that default.
        if (false == TM_TutorialManager.Instance.IsTutorialActive()
            && this._GameInfo.GetPlayerWithLocalId(aEventToHandle.PlayerLocalID).Agent is TM_AIAgent)
        {
            // For an AI, actions are built only while its board still has no corporation (None). A
            // board that already has one skips action building.
            useActions = _GameData.GetPlayerBoardData(aEventToHandle.PlayerLocalID).Corporation == ECorporationType.None;
        }

        this.SetupStartingCorporation(aEventToHandle.Corporation, aEventToHandle.PlayerLocalID, useActions);

        // This runs after setup, so the bank reset in SetPlayerCorporationData cannot clear the
        // Beginner bonus.
        if (aEventToHandle.Corporation == (int)ECorporationType.Beginner)
        {
            // Beginner = +1 production
            _GameData.GetPlayerBoardData(aEventToHandle.PlayerLocalID).ResourceBank.MegaCredits.IncrementProductionQuantityValue(1);
        }

        this.UpdateEventStatus();
    }

    /// <summary>
    /// aFromHandleEvent (the useActions value) controls the creation of actions, passive effects,
    /// drawn cards and hard AI bonuses. SetCorporationType and clearing a human's selected cards
    /// run whatever its value.
    /// </summary>
    private void SetupStartingCorporation(int aCorporationID, int aPlayerID, bool aFromHandleEvent = false)
    {
        ECorporationType corporationType = (ECorporationType) aCorporationID;
        TM_PlayerBoardData playerBoardData = this._GameData.GetPlayerBoardData(aPlayerID);
        TM_Player player = this._GameInfo.GetPlayerWithLocalId(aPlayerID);

        TM_CorporationDataInfo corporationData = GameManager.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(corporationType);

        // Custom games skip the reset and the starting bonuses. In a tutorial, they are applied
        // only when that player's custom setup leaves the corporation as None. CustomPlayers
        // starts at 0, so player 2 reads entry 1.
        if (false == this._GameInfo.IsCustomGame)
        {
            //if tutorial doesn't require to use custom corporation players for some AI
            if(false == TM_TutorialManager.Instance.IsTutorialActive() || TM_TutorialManager.Instance.CurrentTMTutorial.CustomSetupData.CustomPlayers[aPlayerID-1].Corporation == ECorporationType.None)
                this.SetPlayerCorporationData(playerBoardData, corporationData);
        }

        if (aFromHandleEvent)
        {
            // The BlueCardPlayerAction is added only when the corporation has actions, and it
            // holds all of them together.
            if (corporationData.Actions.Count > 0)
            {
                playerBoardData.PlayerActionBank.AddAction(
                   new BlueCardPlayerAction(aPlayerID, corporationData.Actions),
                   PlayerActionBank.EPlayerActionCategory.AvailableActions
                );
            }

            // CardID is -1 for everything built from the corporation. These args are shared by the
            // forced action and by every passive effect.
            PlayerActionCreationArgs actionCreationArgs = new PlayerActionCreationArgs {
                PlayerID = aPlayerID,
                CardID = -1
            };
            
            if (corporationData.ForcedAction != null)
            {
                PlayerAction pa;
                // A blue player action is wrapped alone in a BlueCardPlayerAction list; any other
                // action builds its own PlayerAction from the args.
                if (corporationData.ForcedAction.IsBluePlayerAction)
                {
                    pa = new BlueCardPlayerAction(
                        aPlayerID, 
                        new TMBlueCardAction { corporationData.ForcedAction }
                    );
                }
                else
                {
                    pa = corporationData.ForcedAction.CreatePlayerAction(actionCreationArgs);
                }

                // The action is flagged as a corporation action before it is stored as the board's
                // forced corporation action.
                pa.IsCorporationAction = true;
                playerBoardData.AddForcedCorporationAction(pa);
            }

            foreach (var baseEffect in corporationData.Effects)
            {
                PlayerPassiveEffect playerPassiveEffect = baseEffect.CreatePassiveEffect(actionCreationArgs);
                playerBoardData.PassiveEffectBank.AddPassiveEffect(playerPassiveEffect);
                playerPassiveEffect.Initialize();
            }

            // A None corporation draws no starting cards.
            if (ECorporationType.None != corporationData.CorporationType)
            {
                foreach (var effect in corporationData.StartingEffects)
                {
                    if (effect.EffectType == ECardEffect.AddCard)
                    {
                        AddCardEffect addCardEffect = effect as AddCardEffect;

                        // Quantity cards are drawn from the action deck straight into the hand.
                        List<int> cardData = GameManager.Instance.Game.GameData.DrawActionCards(addCardEffect.Quantity);
                        playerBoardData.AddCardsToHand(cardData);

                        // The break stops at the first AddCard starting effect, so at most one
                        // such effect draws cards.
                        break;
                    }
                }
            }

            if (player.AIAgent.AILevel == EAILevel.Hard)
            {
                // Les corporations ayant des bonus de resources qui sont appliquées sous forme d'action pour le joueur humain,
                // applique automatiquement ces bonus si le joueur est une IA hard. 
                // On préfère cette approche plutôt que créer une action automatique pour l'IA et une autre pour le joueur humain.
                TM_CorporationDataInfo.AIResourceBonus corporationResourceBonus = null;
                // Each bonus entry is added once, to production or to the stored amount depending
                // on IsProduction.
                for (int i = 0; i < corporationData.ResourceBonuses.Count; i++)
                {
                    corporationResourceBonus = corporationData.ResourceBonuses[i];
                    playerBoardData.PlayerDynamicValues.IncrementResourceValue(corporationResourceBonus.ResourceType, corporationResourceBonus.IsProduction, corporationResourceBonus.BonusValue);
                }
            }
        }

        // This runs even when aFromHandleEvent is false or the game is custom, so the board
        // records the chosen type in every path.
        playerBoardData.SetCorporationType(corporationType);

        // Only a human agent has its selected cards cleared.
        if (player.Agent is TM_HumanAgent)
        {
            (player.Agent as TM_HumanAgent).ClearSelectedCards();
        }

        AsmoLogger.Debug("StateMachine", "Corporation is set to " + corporationData.CorporationNameLocalizationId);
    }

    /// <summary>
    /// The banks are reset to the variant's initial production level before any starting effect is
    /// added.
    /// </summary>
    private void SetPlayerCorporationData(TM_PlayerBoardData aPlayerBoard, TM_CorporationDataInfo aCorporationData)
    {
        aPlayerBoard.ResetDataBanks(this._GameInfo.GameVariantInfo.InitialProductionLevel);

        // Appliquer les bonus de resources
        for (int i = 0; i < aCorporationData.StartingEffects.Count; i++)
        {
            // Only IncreaseResource effects are applied here. AddCard is handled in
            // SetupStartingCorporation, and only when actions are built.
            switch (aCorporationData.StartingEffects[i].EffectType)
            {                
                case ECardEffect.IncreaseResource:
                {
                    IncreaseResourceEffect increaseResourceEffect = aCorporationData.StartingEffects[i] as IncreaseResourceEffect;
                    TM_PlayerProductionResourceData playerResourceData = aPlayerBoard.ResourceBank[increaseResourceEffect.ResourceType];

                    // Production effects raise production, and the others raise the current
                    // quantity. For example, a Value of 5 with IsResourceProduction false adds 5
                    // to the quantity.
                    if (increaseResourceEffect.IsResourceProduction)
                    {
                        playerResourceData.IncrementProductionQuantityValue(increaseResourceEffect.Value);
                    }
                    else
                    {
                        playerResourceData.IncrementQuantityValue(increaseResourceEffect.Value);
                    }
                }
                break;
            }
        }

        //Apply tags from corporation
        for (int i = 0; i < aCorporationData.Tags.Count; i++)
        {
            // Each tag entry adds 1, so a tag listed twice adds 2.
            aPlayerBoard.TagBank.IncreaseTagQuantity(aCorporationData.Tags[i], 1);
        }
    }
}
