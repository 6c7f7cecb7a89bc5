/*
 * Gives the owning player resources whenever they spend at least a set amount on a card or a
 * standard project. Listeners on both purchase events look up the cost and call TriggerEffect when
 * the buyer is the owner and the cost reaches SpendAmount. Activation then queues an
 * IncreaseResourcePlayerAction for each IncreaseResource entry in GainedEffects. The AI value is
 * 0.
 */
using LorvaTor;
public class GainOnSpendPassiveEffect : PlayerPassiveEffect
{
    private GainOnSpendEffect m_EffectData;

    public GainOnSpendPassiveEffect(int aPlayerID, TM_CardEffect aEffectData) : base(aPlayerID)
    {
        m_EffectData = aEffectData as GainOnSpendEffect;
    }

    protected override void ActivatePassiveEffect()
    {
        for (int i = 0; i < m_EffectData.GainedEffects.Count; i++)
        {
            TM_CardEffect tmCardEffect = m_EffectData.GainedEffects[i];

            // Gained effects of any other type are skipped, so they never produce a player action
            // here.
            switch (tmCardEffect.EffectType)
            {

                case ECardEffect.IncreaseResource:
                    IncreaseResourceEffect effectData = tmCardEffect as IncreaseResourceEffect;
                    AddPlayerAction(new IncreaseResourcePlayerAction(PlayerID, effectData.ResourceType, effectData.IsResourceProduction, effectData.Value));
                    break;
            }
        }
    }

    public void OnStandardProjectPurchased(EStandardProject aProjectType, int aPlayerWhoPurchasedID)
    {
        // The price comes from the standard project data set for the current board type, not from
        // the amount actually paid.
        int cost = GameManager.Instance.DataSet.GetStandardProjectDataSet(GameManager.Instance.Game.GameData.BoardData.BoardType).GetStandardProjectDataInfoByType(aProjectType).Price;
        if (IsPassiveTriggered(aPlayerWhoPurchasedID, cost))
        {
            TriggerEffect();
        }
    }

    public void OnCardPlayed(CardPlayedArgs aArgs)
    {
        // The card's base cost from ActionCostEvaluator is compared, not a price that was passed
        // in.
        int cost = ActionCostEvaluator.GetCardBaseCost(aArgs.CardData.CardId);
        if (IsPassiveTriggered(aArgs.PlayerID, cost))
        {
            TriggerEffect();
        }
    }

    private bool IsPassiveTriggered(int aPlayerID, int aCost)
    {
        // The check is inclusive: a cost exactly equal to SpendAmount still triggers.
        return aPlayerID == PlayerID && aCost >= m_EffectData.SpendAmount;
    }

    protected override float GetPassiveEffectCustomValue()
    {
        return 0;
    }
    protected override void InitializeData() { }
    protected override void AttachListeners()
    {
        StandardProjectPlayerAction.OnStandardProjectPurchased += OnStandardProjectPurchased;
        CardPlayerAction.OnCardPlayed += OnCardPlayed;
    }
    public override void DetachListeners()
    {
        StandardProjectPlayerAction.OnStandardProjectPurchased -= OnStandardProjectPurchased;
        CardPlayerAction.OnCardPlayed -= OnCardPlayed;

    }
}
