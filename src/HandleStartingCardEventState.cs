/*
 * Handles a combined starting card event by turning it into three child events and forwarding them
 * to child handler states in a fixed order: corporation, then prelude cards when the prelude phase
 * is on, then research cards. The child states are initialized and cleaned together with this one.
 * The same UsePreludePhase check is used there, so the prelude handler is only touched when that
 * phase is in use. This state's own status is updated after all children have run.
 */
using System;

using UnityEngine;

using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.StateMachine;

using TorsaNix.Utils;

using TMBlueCardAction = System.Collections.Generic.List<TM_CardAction>;
using TMCardEffectsList = System.Collections.Generic.List<TM_CardEffect>;

[Serializable]
public class HandleStartingCardEventState : HandleEventState<StartingCardEvent>
{
    [SerializeField]
    private HandleStartingCorporationEventState m_HandleStartingCorporationEventState;

    [SerializeField]
    private HandleSelectPreludeCardsEventState m_HandleSelectPreludeCardsEventState;
    
    [SerializeField]
    private HandleSelectResearchCardsEventState m_HandleSelectResearchCardsEventState;
    
    public override void InitializeData(IServiceProvider aServiceProvider)
    {
        base.InitializeData(aServiceProvider);

        this.m_HandleSelectResearchCardsEventState.InitializeData(aServiceProvider);

        if (GameManager.Instance.Game.GameInfo.UsePreludePhase)
        {
            this.m_HandleSelectPreludeCardsEventState.InitializeData(aServiceProvider);
        }

        this.m_HandleStartingCorporationEventState.InitializeData(aServiceProvider);
    }

    public override void CleanData()
    {
        base.CleanData();

        this.m_HandleSelectResearchCardsEventState.CleanData();

        if (GameManager.Instance.Game.GameInfo.UsePreludePhase)
        {
            this.m_HandleSelectPreludeCardsEventState.CleanData();
        }
        
        this.m_HandleStartingCorporationEventState.CleanData();
    }

    public override void HandleEvent(StartingCardEvent aEventToHandle)
    {
        // Corporation setup goes first because it can call ResetDataBanks. Running it earlier
        // keeps the prelude and research changes that follow from happening before that reset.
        this.m_HandleStartingCorporationEventState.HandleEvent(new StartingCorporationEvent(aEventToHandle));

        if (GameManager.Instance.Game.GameInfo.UsePreludePhase)
        {
            this.m_HandleSelectPreludeCardsEventState.HandleEvent(new SelectPreludeCardsEvent(aEventToHandle));
        }

        // Research comes last, so the card cost it charges is taken from the banks as they stand
        // after the corporation and prelude bonuses.
        this.m_HandleSelectResearchCardsEventState.HandleEvent(new SelectResearchCardsEvent(aEventToHandle));

        this.UpdateEventStatus();
    }
}
