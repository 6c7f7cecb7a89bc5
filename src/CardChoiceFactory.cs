/*
 * Turns a list of card effects or card actions into pooled choice buttons, one per entry and in
 * the same order. It fills each button's container with the UI prefab registered for that entry's
 * type. The prefab's BaseCardEffectUI or BaseCardActionUI component is configured with the entry
 * through the pool's instantiate callback.
 */
using System;
using System.Collections.Generic;
using LorvaTor.Pooling;
using UnityEngine;

public class CardChoiceFactory : MonoBehaviour
{
    [SerializeField]
    private CardActionChoice m_CardActionChoicePrefab;

    [SerializeField]
    private CardEffectUIDataSet m_CardEffectUIDataSet;

    [SerializeField]
    private CardActionUIDataSet m_CardActionUIDataSet;

    public List<CardActionChoice> CreateChoiceButtons(List<TM_CardEffect> aCardEffects)
    {
        List<CardActionChoice> cardActionChoices = new List<CardActionChoice>(aCardEffects.Count);
        for (int i = 0; i < aCardEffects.Count; i++)
        {
            CardActionChoice cardActionChoice = m_CardActionChoicePrefab.PoolInstantiate<CardActionChoice>();
            // The button is added before the prefab lookup, so a missing prefab still leaves an
            // empty button. List positions therefore keep matching input positions, which
            // CardActionChoiceController relies on when it numbers the buttons.
            cardActionChoices.Add(cardActionChoice);

            GameObject effectPrefab = m_CardEffectUIDataSet.GetPrefabForCardEffect(aCardEffects[i].EffectType);
            if (effectPrefab == null)
            {
                Debug.LogErrorFormat("No prefab found for the card effect {0}.", aCardEffects[i].EffectType.ToString());
                continue;
            }

            // An instance without a BaseCardEffectUI component is placed in the container but left
            // unconfigured.
            effectPrefab.PoolInstantiate(cardActionChoice.CardChoiceContainer, false, (item) =>
            {
                BaseCardEffectUI temp = item.GetComponent<BaseCardEffectUI>();
                if (temp == null)
                {
                    return;
                }
                temp.ConfigureCardEffectUI(aCardEffects[i]);
            });
        }

        return cardActionChoices;
    }

    public List<CardActionChoice> CreateChoiceButtons(List<TM_CardAction> aCardActions)
    {
        List<CardActionChoice> cardActionChoices = new List<CardActionChoice>(aCardActions.Count);
        for (int i = 0; i < aCardActions.Count; i++)
        {
            CardActionChoice cardActionChoice = m_CardActionChoicePrefab.PoolInstantiate<CardActionChoice>(); 
            cardActionChoices.Add(cardActionChoice);

            // Actions are looked up in the action UI data set by action type; missing prefabs and
            // missing components are handled the same way as for effects.
            GameObject actionPrefab = m_CardActionUIDataSet.GetPrefabByRequirementType(aCardActions[i].ActionType);
            if (actionPrefab == null)
            {
                Debug.LogErrorFormat("No prefab found for the card action {0}.", aCardActions[i].ActionType.ToString());
                continue;
            }

            actionPrefab.PoolInstantiate(cardActionChoice.CardChoiceContainer, false, (item) =>
            {
                BaseCardActionUI temp = item.GetComponent<BaseCardActionUI>();
                if (temp == null)
                {
                    return;
                }
                temp.ConfigureCardActionUI(aCardActions[i]);
            });
        }

        return cardActionChoices;
    }
}
