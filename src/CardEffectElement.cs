/*
 * Shows the passive effects of a card in a tooltip-style info element, filling an effect
 * controller from card data when initialized with a card id. A separate public entry point lets a
 * caller pass a corporation's effect list instead, which is filtered by corporation type before
 * the controller is filled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class CardEffectElement : BaseCardInfoElement
{
    [SerializeField] CardEffectController  EffectController;

    #region Overrides

    protected override CardInfoTooltipPanel.ECardInfoTooltipMode GetCardInfoTooltipMode()
    {
        return CardInfoTooltipPanel.ECardInfoTooltipMode.Effect;
    }

    #endregion

    public void ConfigureCorporationEffects(ECorporationType aCorporationType, List<TM_CardEffect> aCardEffects)
    {
        // Thorgate keeps only the first reduce-cost effect whose discount applies to card prices;
        // if none matches, the controller receives an empty list.
        if(aCorporationType == ECorporationType.Thorgate)
        {
            List<TM_CardEffect> cardEffects = new List<TM_CardEffect>();
            for (int i = 0; i < aCardEffects.Count; i++)
            {
                if (aCardEffects[i].EffectType == ECardEffect.ReduceCost && (aCardEffects[i] as ReduceCostEffect).DiscountType == EDiscountType.CardPrice)
                {
                    cardEffects.Add(aCardEffects[i]);
                    break;
                }
            }
            EffectController.ConfigureEffects(cardEffects);
        }
        else if(aCorporationType == ECorporationType.TharsusRepublic)
        {
            List<TM_CardEffect> cardEffects = new List<TM_CardEffect>();
            // Tharsus Republic shows only the first two effects in list order, so the list must
            // hold at least two entries or indexing throws.
            for (int i = 0; i < 2; i++)
            {
                cardEffects.Add(aCardEffects[i]);
            }

            EffectController.ConfigureEffects(cardEffects);
        }
        else
        {
           EffectController.ConfigureEffects(aCardEffects);
        }
    }

    public override void Initialize(int aCardId, int aPlayerId, CardInfoTooltipPanel aTooltipPanel, CardCostDecreaseController aDecreaseCostController)
    {
        base.Initialize(aCardId, aPlayerId, aTooltipPanel, aDecreaseCostController);

        ConfigureEffects();
    }

	#region ConfigureCardEffects

    void ConfigureEffects()
    {
		TM_CardData cardData = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(CardId);
		EffectController.ConfigureEffects(cardData.PassiveEffects);
    }

	#endregion
}
