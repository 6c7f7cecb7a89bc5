/*
 * Models a card effect that takes a resource or production from another player and can give it to
 * the acting player. The constructor fixes the candidate victims, and
 * EvaluateCanPlayActionSpecific checks that at least one of them can lose something. Then either
 * AskUserForInput, through the steal screen, or EvaluateAIValueSpecific, through ChooseVictimOfAI,
 * writes the victim, clamped amount and keep flag into the shared action event.
 * HandleGameActionEvent later applies that event to the boards and chains the HUD animations
 * before the callback. UpdateAmountToSteal can overwrite Amount in place with a negative clamped
 * value, and that change stays on the action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using RentaBex.WelviNor.Plugin.Domain.GameState;
using DG.Tweening;
using LorvaTor;
using UnityEngine;

public class StealResourcePlayerAction : PlayerAction
{
    /// <summary>
    /// Target id 0 means no victim has been chosen yet; RequireInputToCompleteAction tests for it.
    /// </summary>
    public const int NO_TARGET_PLAYER_ID = 0;
    /// <summary>
    /// Target id for a skipped steal; HandleGameActionEvent returns straight to its callback for
    /// it.
    /// </summary>
    public const int NO_STEAL_PLAYER_ID  = -2;
    
    public  EResourceType  ResourceType  { get; private set; }
    public  bool           IsProduction  { get; private set; }
    public  int            Amount        { get; set; }
    public  bool           IsKeepResource { get; set; }
    public  List<int>      PossibleVictims { get; set; }
    private bool           m_CanAlwaysStealNeutral;
    
    /// <summary>
    /// When aPossibleVictims is null, the list is built from aCardTarget. A target other than Self,
    /// Opponents or Everyone leaves it empty, so AskUserForInput skips the steal and, outside solo
    /// mode, the action cannot be played.
    /// </summary>
    public StealResourcePlayerAction(int aPlayerID, EResourceType aResourceType, bool aIsProduction, int aAmount, bool aIsKeepResource, ECardTarget aCardTarget, List<int> aPossibleVictims = null, bool aCanAlwaysStealNeutral = true) : base(aPlayerID)
    {
        if (!aIsProduction)
        {
            IsMandatory = false;    //If the player has no victim that can be robed of their production, optional target would bug the game.
        }
        SetResourceType(aResourceType, aIsProduction);
        Amount                  = aAmount;
        IsKeepResource          = aIsKeepResource;
        m_CanAlwaysStealNeutral = aCanAlwaysStealNeutral;
        
        if (aPossibleVictims != null)
        {
            PossibleVictims = aPossibleVictims;
        }
        else
        {
            PossibleVictims = new List<int>();
            switch (aCardTarget)
            {
                case ECardTarget.Self:
                    PossibleVictims.Add(PlayerID);
                    break;
                case ECardTarget.Opponents:
                    PossibleVictims = GameManager.Instance.Game.GameInfo.GetPlayersLocalIDs();
                    PossibleVictims.Remove(PlayerID);
                    break;
                case ECardTarget.Everyone:
                    PossibleVictims = GameManager.Instance.Game.GameInfo.GetPlayersLocalIDs();
                    break;
            }
        }
    }
    
 
    public void SetResourceType(EResourceType aType, bool aIsProduction = false)
    {
        ResourceType = aType;
        IsProduction = aIsProduction;
    }
    
    protected override bool EvaluateCanPlayActionSpecific()
    {
        // Solo games skip the victim checks entirely and always allow the action.
        if (GameManager.Instance.Game.GameInfo.IsSoloModeGame())
        {
            return true;
        }
        TM_ResourceData resourceData = new TM_ResourceData { ResourceType = ResourceType, IsProduction = IsProduction };
        // Returns true on the first unprotected victim that can lose something. For production,
        // the loss must keep it at or above the minimum: production 3, Amount -2 and minimum 0
        // pass, since 3 - 2 = 1. For plain resources any quantity above zero is enough, even one
        // smaller than Amount.
        for (int i = 0; i < PossibleVictims.Count; i++)
        {
            TM_PlayerBoardData player = GameManager.Instance.Game.GameData.GetPlayerBoardData(PossibleVictims[i]);
            if(!player.IsResourceProtected(resourceData, PlayerID))
            {
                TM_PlayerProductionResourceData playerResource = player.ResourceBank[ResourceType];
                if (IsProduction)
                {
                    if (playerResource.ProductionQuantity - Math.Abs(Amount) >= playerResource.MinimumProduction)
                    {
                        return true;
                    }
                }
                else
                {
                    if (playerResource.Quantity > 0)
                    {
                        return true;
                    }
                }
            }  
        }
        return false;
    }
    

    /// <summary>
    /// Input is still needed only while the event has no ResourceInfo and its target is still 0.
    /// OnConfirmSteal and EvaluateAIValueSpecific both fill these, even for a skipped steal.
    /// </summary>
    public override bool RequireInputToCompleteAction(GameActionEvent aGameActionEvent)
    {
        return aGameActionEvent.ResourceInfo == null && 
               aGameActionEvent.TargetPlayerLocalID == NO_TARGET_PLAYER_ID;
    }
    
    public override void AskUserForInput(Action aCallback)
    {
        // The callback is stored before anything else because OnConfirmSteal consumes it, whether
        // the screen calls it or the else branch below does.
        SetEndOfPlayCallback(aCallback);
        
        // The screen opens only with at least one candidate and a non-zero Amount, since the
        // constant compared here is 0. Otherwise the steal is confirmed at once with the skip id.
        if (PossibleVictims.Any() && Amount != NO_TARGET_PLAYER_ID)
        {
            StealResourceScreenInitInfo stealResourceInfo = new StealResourceScreenInitInfo
            {
                PlayerIDs = PossibleVictims,
                ResourceToAdd = ResourceType,
                IsProduction = IsProduction,
                AmountToAdd = Amount,
                OnConfirmCallback = OnConfirmSteal,
                CanAlwaysStealNeutral = m_CanAlwaysStealNeutral
            };
            

            GameManager.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.StealResourceScreen, string.Empty, stealResourceInfo);
        }
        else
            OnConfirmSteal(NO_STEAL_PLAYER_ID);
    }
    
    private void OnConfirmSteal(int aPlayerID)
    {
        // The chosen id is written before clamping so that UpdateAmountToSteal reads that victim's
        // bank. Ids below 1, including the skip id, leave Amount unchanged.
        GameActionEvent actionEvent = GetActionEvent();
        actionEvent.TargetPlayerLocalID = aPlayerID;
        
        UpdateAmountToSteal(actionEvent.TargetPlayerLocalID);
        actionEvent.ResourceInfo = new ResourceInformation((int)ResourceType, IsProduction, Amount);
        actionEvent.KeepStolenResource = IsKeepResource;
        
        ConsumeEndOfPlayCallback();
    }
    
    protected override float EvaluateAICostSpecific()
    {
        return 0f;
    }
    
    /// <summary>
    /// Besides scoring, this fills the shared action event with the AI's victim, clamped amount and
    /// keep flag, the same fields a human confirmation sets.
    /// </summary>
    public override float EvaluateAIValueSpecific()
    {
        GameActionEvent actionEvent = GetActionEvent();
        actionEvent.TargetPlayerLocalID = ChooseVictimOfAI();
        
        UpdateAmountToSteal(actionEvent.TargetPlayerLocalID);
        actionEvent.ResourceInfo = new ResourceInformation((int)ResourceType, IsProduction, Amount);
        actionEvent.KeepStolenResource = IsKeepResource;
        
        float value = 0;
        // Keeping the loot scores |Amount| times the resource's value plus half its plain value.
        // For example, Amount -2, production value 5 and plain value 4 give 2 * (5 + 2) = 14.
        // Without keeping, only the flat steal value for production or plain resource counts.
        if (IsKeepResource)
        {
            float normalResourceValue = m_PlayerDynamicValues.GetResourceValueByType(ResourceType, false) / 2f;  //the player will sop using the resource after the steal, the dynamic value is therefor divided by 2
            value = Math.Abs(Amount) * (m_PlayerDynamicValues.GetResourceValueByType(ResourceType, IsProduction) + normalResourceValue);
        }
        else
        {
            value = m_PlayerDynamicValues.GetStealResourceValue(IsProduction);
        }
        return value;
    }
    
    /// <summary>
    /// Clamps Amount to what the victim can actually lose: production above its minimum, or the
    /// stock held. For example, Amount -3 against 2 held becomes -2. Ids below 1 and players with
    /// no board data leave Amount as is.
    /// </summary>
    private void UpdateAmountToSteal(int aPlayerID)
    {
        if (aPlayerID < 1)
        {
            return;
        }
        TM_PlayerBoardData player = GameManager.Instance.Game.GameData.GetPlayerBoardData(aPlayerID);
        if (player == null)
        {
            return;
        }
        
        int resourceQuantity   = 0;
        TM_PlayerProductionResourceData  playerResource = player.ResourceBank[ResourceType];
        if (IsProduction)
        {
            resourceQuantity = playerResource.ProductionQuantity - playerResource.MinimumProduction;
        }
        else
        {
            resourceQuantity = playerResource.Quantity;
        }
       
        if (Math.Abs(Amount) > resourceQuantity)
        {
            Amount = -resourceQuantity;
        }
    }
    
    /// <summary>
    /// Picks the unprotected victim holding the most of the resource, keeps the earlier one on
    /// ties, and returns the skip id when nobody qualifies.
    /// </summary>
    private int ChooseVictimOfAI()
    {
        int   bestResource  = 0;
        int   bestVictim    = NO_STEAL_PLAYER_ID;
        
        TM_ResourceData resourceData = new TM_ResourceData { ResourceType = ResourceType, IsProduction = IsProduction };
        // Moving the acting player to the end of PossibleVictims, in place, means opponents are
        // evaluated first. For production, self is then accepted only when no opponent was picked.
        if (PossibleVictims.Remove(PlayerID))
        {
            PossibleVictims.Add(PlayerID);
        }
        for (int i = 0; i < PossibleVictims.Count; i++)
        {
            TM_PlayerBoardData player = GameManager.Instance.Game.GameData.GetPlayerBoardData(PossibleVictims[i]);
            if(!player.IsResourceProtected(resourceData, PlayerID))
            {
                int currentResource = 0;
                TM_PlayerProductionResourceData  playerResource = player.ResourceBank[ResourceType];
                if (IsProduction)
                {
                    currentResource = playerResource.ProductionQuantity;

                    if (currentResource - Math.Abs(Amount) >= playerResource.MinimumProduction && currentResource > bestResource
                       && (PossibleVictims[i] != PlayerID || bestVictim == NO_STEAL_PLAYER_ID) ) // blocking a select self victim after they chose no victim
                    {
                        bestResource = currentResource;
                        bestVictim = PossibleVictims[i];
                    }
                }
                else
                {
                    // For plain resources the acting player is never chosen as victim.
                    if (PossibleVictims[i] != PlayerID )
                    {
                        currentResource = playerResource.Quantity;
                        if (currentResource > 0 && currentResource > bestResource)
                        {
                            bestResource = currentResource;
                            bestVictim = PossibleVictims[i];
                        }
                    }
                }
            }
        }
        return bestVictim;
    }
    
    public override GameActionEvent CreateActionEventSpecific()
    {
        return new GameActionEvent(PlayerID, GameManager.Instance.Game.GameInfo.UserAllowedToPlayLocalID, (int)EActionType.StealResource);
    }
    
    public override void HandleGameActionEvent(GameActionEvent aGameActionEvent, Action aCallback)
    {
        ResourceInformation resourceInfo = aGameActionEvent.ResourceInfo;
        int    victimID        = aGameActionEvent.TargetPlayerLocalID;
        // Target id -1 skips the victim-side change and its animation, but the keep branch below
        // still credits the acting player.
        bool   isPlayer        = victimID == -1;
        int    amountToSteal   = resourceInfo.Quantity;
        
        // A skipped steal or a zero quantity finishes immediately, without building any tween.
        if (victimID == NO_STEAL_PLAYER_ID || resourceInfo.Quantity == 0)
        {
            aCallback?.Invoke();
            return;
        }
        
        Sequence stealSequence = DOTween.Sequence();
        
        if (!isPlayer)
        {
            TM_PlayerProductionResourceData resourceData = GameManager.Instance.Game.GameData.GetPlayerBoardData(victimID).ResourceBank[(EResourceType)resourceInfo.ResourceType];
            if (resourceInfo.IsProdResource)
            {
                resourceData.IncrementProductionQuantityValue(amountToSteal);
            }
            else
            {
                // A stock loss is capped at what the victim holds: Quantity -3 against 1 held
                // becomes -1, so the stock stops at zero. Production changes are applied as given.
                if (resourceInfo.Quantity < 0 && resourceData.Quantity < Math.Abs(resourceInfo.Quantity))
                {
                    amountToSteal = -1 * resourceData.Quantity;
                }
                resourceData.IncrementQuantityValue(amountToSteal);
            }
            stealSequence.Append(GameManager.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(victimID, (EResourceType)resourceInfo.ResourceType, aGameActionEvent.ResourceInfo.IsProdResource, amountToSteal));
        }

        // The acting player gains the magnitude of the event's quantity, so a negative loss on the
        // event becomes a positive gain here.
        if (aGameActionEvent.KeepStolenResource)
        {
            TM_PlayerProductionResourceData resourceData = GameManager.Instance.Game.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID).ResourceBank[(EResourceType)resourceInfo.ResourceType];
            if (resourceInfo.IsProdResource)
            {
                resourceData.IncrementProductionQuantityValue(Math.Abs(resourceInfo.Quantity));
            }
            else
            {
                resourceData.IncrementQuantityValue(Math.Abs(resourceInfo.Quantity));
            }
            stealSequence.Append(GameManager.Instance.Game.HUD.PlayerTabs.GetResourceQuantityChangeSequence(aGameActionEvent.PlayerLocalID, (EResourceType)resourceInfo.ResourceType, aGameActionEvent.ResourceInfo.IsProdResource, Math.Abs(resourceInfo.Quantity)));
        }

        // Animation ended
        if (aCallback != null)
        {
            // The callback is appended after the victim and thief animations, so it runs only once
            // they have played.
            stealSequence.AppendCallback(() =>
            {
                aCallback?.Invoke();
            });
        }
    }
}
