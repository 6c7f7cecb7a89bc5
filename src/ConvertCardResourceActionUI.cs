/*
 * Draws a card-resource conversion as two groups. The spending add-resource actions go to one
 * nested action controller and the resulting ones to the other. Each controller spawns its own
 * widgets.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConvertCardResourceActionUI : BaseCardActionUI
{
    [SerializeField]
    private CardActionController m_StealResCardActionController;

    [SerializeField]
    private CardActionController m_GainResCardActionController;

    public override void ConfigureCardActionUI(TM_CardAction cardAction)
    {
        ConvertCardResourceAction convertResourceAction = cardAction as ConvertCardResourceAction;

        if(convertResourceAction == null)
        {
            return;
        }

        ConfigureCardActions(convertResourceAction.SpendingActions, m_StealResCardActionController);
        ConfigureCardActions(convertResourceAction.ResultingActions, m_GainResCardActionController);
    }

    void ConfigureCardActions(List<AddResourceToCardAction> addResourceActions, CardActionController cardActionController)
    {
        // The actions are copied into a list of the base type because ConfigureActions takes
        // List<TM_CardAction>, and List<T> is not covariant.
        var castActions = new List<TM_CardAction>(addResourceActions.Count);
         for (int i = 0; i < addResourceActions.Count; i++)
        {
            castActions.Add(addResourceActions[i]);
        }

        cardActionController.ConfigureActions(castActions);
    }
}
