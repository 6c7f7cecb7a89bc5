/*
 * Lays out a card's actions as widgets. Each action's type picks a prefab from the data set, and a
 * pooled instance is spawned under the regular container. A blue-player action goes under the blue
 * container instead when one is assigned. The instance then configures itself from the action. The
 * widget from the last spawn callback is remembered so that later amount changes can reach it.
 */
using System.Collections.Generic;
using LorvaTor;
using LorvaTor.Pooling;
using UnityEngine;

public class CardActionController : MonoBehaviour 
{
    [Header("Action Container")]
    public Transform m_ActionContainer;
    public Transform m_BlueCardActionContainer; 

    [Header("Actions")]
    [SerializeField]
    private CardActionUIDataSet m_CardActionUIDataSet;

    private BaseCardActionUI m_BaseCardActionUI;

    public void ConfigureActions(List<TM_CardAction> aCardActions)
    {
        for (int i = 0; i < aCardActions.Count; i++)
        {
            ConfigureBaseAction(aCardActions[i]);
        }
    }

    /// <summary>
    /// Only blue-player actions pass this filter, so every one of them lands in the blue container
    /// when it is set.
    /// </summary>
    public void ConfigureBlueCardActions(List<TM_CardAction> aCardActions)
    {
        for (int i = 0; i < aCardActions.Count; i++)
        {
            if (aCardActions[i].IsBluePlayerAction)
            {
                ConfigureBaseAction(aCardActions[i]);
            }
        }
    }

    void ConfigureBaseAction(TM_CardAction aCardAction)
    {
        var parent = m_ActionContainer;
        if(aCardAction.IsBluePlayerAction && m_BlueCardActionContainer != null)
        {
            parent = m_BlueCardActionContainer;
        }

        GameObject prefab = m_CardActionUIDataSet.GetPrefabByRequirementType(aCardAction.ActionType);
        if (null == prefab)
        {
            // A missing mapping logs an error and adds no widget for that action.
            Debug.LogErrorFormat("No prefab found for the action {0}.", aCardAction.ActionType.ToString());
            return;
        }

        prefab.PoolInstantiate(parent, false, (item) =>
        {
            m_BaseCardActionUI = item.GetComponent<BaseCardActionUI>();
            m_BaseCardActionUI.ConfigureCardActionUI(aCardAction);
        });
    }

    public void TryChangeResourceAmount(int aAmount)
    {
        // Only works when the remembered widget is a spend-for-action widget; otherwise the call
        // does nothing.
        SpendForActionActionUI spendForAction = m_BaseCardActionUI as SpendForActionActionUI;
        if (null != spendForAction)
        {
            spendForAction.TryUpdateResourceUI(aAmount);
        }
    }
}
