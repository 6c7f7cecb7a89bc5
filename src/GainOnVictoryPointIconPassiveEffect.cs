/*
 * Gives the owner the card's gained effects when they play a card whose victory point icon matches
 * the configured kind. The OnCardPlayed listener checks the played card against TypeOfIcon and
 * calls TriggerEffect. Activation queues one player action per gained effect and writes AI hints
 * to the player's dynamic values. The player ID is kept in its own field as well as being passed
 * to the base class, and the listener compares against that field.
 */
using LorvaTor;

public class GainOnVictoryPointIconPassiveEffect : PlayerPassiveEffect
{
    private int m_PlayerID;
    private GainOnVictoryPointIconEffect m_EffectData;
    private int m_CardID;

    public GainOnVictoryPointIconPassiveEffect(int aPlayerID, int aCardID, TM_CardEffect aEffectData) : base(aPlayerID)
    {
        m_PlayerID = aPlayerID;
        m_EffectData = aEffectData as GainOnVictoryPointIconEffect;
        m_CardID = aCardID;
    }


    protected override void ActivatePassiveEffect()
    {
        PlayerActionCreationArgs argsForCreationOfPlayerActions = new PlayerActionCreationArgs()
        {
            PlayerID = PlayerID,
            CardID = m_CardID,
        };

        // The total is reset before summing, so each activation recomputes the MegaCredit gain
        // rather than adding to an earlier total.
        m_PlayerBoardData.PlayerDynamicValues.NonNegativeVictoryPointIconGainInMC = 0;

        PlayerAction chainedPlayerAction;
        for (int i = 0; i < m_EffectData.GainedEffects.Count; i++)
        {
            var tmCardEffect = m_EffectData.GainedEffects[i];

            switch(tmCardEffect.EffectType)
            {

                case ECardEffect.IncreaseResource:
                    IncreaseResourceEffect incResEff = tmCardEffect as IncreaseResourceEffect;
                    // Only instant MegaCredit gains are summed. Production and other resources are
                    // still queued below but are not counted here.
                    if (incResEff.ResourceType == EResourceType.MegaCredit && incResEff.IsResourceProduction == false)
                    {
                        m_PlayerBoardData.PlayerDynamicValues.NonNegativeVictoryPointIconGainInMC += incResEff.Value;
                    }
                    break;
            }
            
            chainedPlayerAction = tmCardEffect.CreatePlayerAction(argsForCreationOfPlayerActions);
            AddPlayerAction(chainedPlayerAction);
        }

        // The flag is set after every gained effect has been queued, whatever the icon type is.
        m_PlayerBoardData.PlayerDynamicValues.NonNegativeVictoryPointsIcon = 1;
    }


    protected override float GetPassiveEffectCustomValue()
    {
        return 0;
    }
    protected override void InitializeData() { }

    protected override void AttachListeners()
    {
        CardPlayerAction.OnCardPlayed += OnCardPlayed;
    }

    public override void DetachListeners()
    {
        CardPlayerAction.OnCardPlayed -= OnCardPlayed;
    }


    public void OnCardPlayed(CardPlayedArgs aArgs)
    {
        if (aArgs.PlayerID != m_PlayerID)
            return;

        // Any triggers only on cards with no victory point effect, All on cards that have one,
        // Negative on a value below 0, and NonNegative on a value above 0. A value of exactly 0
        // triggers only All.
        switch (m_EffectData.TypeOfIcon)
        {
            case ECardTypeOfVictoryPointIcon.Any:
                if (aArgs.CardData.VictoryPointEffect == null)
                {
                    TriggerEffect();
                }
                break;
            case ECardTypeOfVictoryPointIcon.All:
                if (aArgs.CardData.VictoryPointEffect != null)
                {
                    TriggerEffect();
                }
                break;
            case ECardTypeOfVictoryPointIcon.Negative:
                if (aArgs.CardData.VictoryPointEffect != null && aArgs.CardData.VictoryPointEffect.Value < 0)
                {
                    TriggerEffect();
                }
                break;
            case ECardTypeOfVictoryPointIcon.NonNegative:
                if (aArgs.CardData.VictoryPointEffect != null && aArgs.CardData.VictoryPointEffect.Value > 0)
                {
                    TriggerEffect();
                }
                break;
        }

    }

}
