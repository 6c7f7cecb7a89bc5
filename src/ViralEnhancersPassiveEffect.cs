/*
 * Fires once for each Plant, Animal or Microbe tag on a card the owner plays. Each time it fires,
 * it offers either one animal on a card or one plant. OnCardPlayed remembers the last card played.
 * GetActivatedPlayerActions then decides from that card whether the choice is offered or only the
 * plant. The base class repeats that result once per trigger.
 */
using System.Collections.Generic;
using LorvaTor;

public class ViralEnhancersPassiveEffect : PlayerPassiveEffect
{
    /// <summary>
    /// Static, so it is shared by every instance, and each activation replaces it. The target card
    /// set later applies to whichever action was stored last.
    /// </summary>
    public static AddResourceToCardPlayerAction AddResourceToCardAction;

    private IncreaseResourcePlayerAction m_IncreaseResourcePlayerAction;
    private ActionChoicePlayerAction m_ActionChoicePlayerAction;
    private int m_CardID;
    private TM_CardData m_PlayedCardData;

    private List<ETagType> m_RequiredTags = new List<ETagType>();
    
    /// <summary>
    /// Keys used when reporting resources this effect grants.
    /// </summary>
    private TM_ResourceData m_resourcesDataAnimal = new TM_ResourceData()
    {
        IsProduction = false, ResourceType = EResourceType.Animal
    };
    private TM_ResourceData m_resourcesDataPlant = new TM_ResourceData()
    {
        IsProduction = false, ResourceType = EResourceType.Plant
    };
    private TM_ResourceData m_resourcesDataMicrobe = new TM_ResourceData()
    {
        IsProduction = false, ResourceType = EResourceType.Microbe
    };

    public ViralEnhancersPassiveEffect(int aPlayerID, int aCardID, TM_CardEffect aEffectData)
        : base(aPlayerID)
    {
        m_RequiredTags.Add(ETagType.Plant);
        m_RequiredTags.Add(ETagType.Animal);
        m_RequiredTags.Add(ETagType.Microbe);

        m_CardID = aCardID;
    }

    /// <summary>
    /// Only the choice action is registered; both options reach the bank only as its children.
    /// </summary>
    protected override void ActivatePassiveEffect()
    {
        m_IncreaseResourcePlayerAction = new IncreaseResourcePlayerAction(PlayerID, EResourceType.Plant, false,
            1);
        AddResourceToCardAction = new AddResourceToCardPlayerAction(PlayerID, m_CardID, EResourceType.Animal,
            ECardResourceTarget.ThisCard, 1, 0, false);

        m_ActionChoicePlayerAction = new ActionChoicePlayerAction(PlayerID, m_CardID, new List<PlayerAction>
        {
            AddResourceToCardAction,
            m_IncreaseResourcePlayerAction
        });

        AddPlayerAction(m_ActionChoicePlayerAction);
    }

    public override Dictionary<TM_ResourceData, int> GetResourcesForAction(PlayerAction action)
    {
        Dictionary<TM_ResourceData, int> resources = new Dictionary<TM_ResourceData, int>();
        if (action is CardPlayerAction)
        {
            CardPlayerAction cardPlayerAction = action as CardPlayerAction;
            foreach (var tag in m_RequiredTags)
            {
                // Any one matching tag returns one plant, the only choice that goes to the bank (an
                // animal goes to a card). The number of matching tags does not change this.
                if (cardPlayerAction.CardData.Tags.Contains(tag)) return new Dictionary<TM_ResourceData, int>
                {
                    {m_resourcesDataPlant, 1}
                };
            }
        }

        return resources;
    }

    protected override float GetPassiveEffectCustomValue()
    {
        // The value is the plant resource value times the generations-left multiplier.
        return m_PlayerBoardData.PlayerDynamicValues.GetResourceValueByType(EResourceType.Plant, false) *
               m_PlayerBoardData.PlayerDynamicValues.GenLeftMultiplier;
    }

    protected override void InitializeData()
    {
    }

    protected override void AttachListeners()
    {
        CardPlayerAction.OnCardPlayed += OnCardPlayed;
    }

    public override void DetachListeners()
    {
        CardPlayerAction.OnCardPlayed -= OnCardPlayed;
    }

    public override List<PlayerAction> GetActivatedPlayerActions()
    {
        // The capacity is only a size hint; exactly one action is returned whatever TriggerCount
        // is. m_PlayedCardData must already have been set by OnCardPlayed.
        List<PlayerAction> playerActions =
            new List<PlayerAction>(_CreatedPlayerActions.Count * TriggerCount);
        
        // If the played card can hold resources, the animal option targets that card and the
        // choice is offered. Otherwise only the plant is offered.
        if (m_PlayedCardData.CanHoldResource)
        {
            AddResourceToCardAction.SetTargetCardID(m_PlayedCardData.CardId);
            playerActions.Add(m_ActionChoicePlayerAction);
        }
        else
        {
            playerActions.Add(m_IncreaseResourcePlayerAction);
        }

        return playerActions;
    }

    private void OnCardPlayed(CardPlayedArgs aArgs)
    {
        if (PlayerID != aArgs.PlayerID)
        {
            return;
        }

        m_PlayedCardData = aArgs.CardData;
        
        List<ETagType> tags = m_PlayedCardData.Tags;
        // The effect fires once per matching tag, so a card tagged Plant and Microbe fires it
        // twice.
        for (int i = 0; i < tags.Count; i++)
        {
            ETagType tag = tags[i];
            if (m_RequiredTags.Contains(tag))
            {
                TriggerEffect();
            }
        }
    }
}
