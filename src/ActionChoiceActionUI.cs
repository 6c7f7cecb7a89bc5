/*
 * Renders an either-or action as a row of widgets: for each choice it spawns that choice's pooled
 * prefab under the container and lets the widget configure itself. It places one separator between
 * neighbouring choices.
 */
using UnityEngine;
using LorvaTor;
using LorvaTor.Pooling;

public class ActionChoiceActionUI : BaseCardActionUI
{
    [SerializeField]
    private CardActionUIDataSet m_CardActionUIDataSet;

    [SerializeField]
    private GameObject m_OrPrefab;

    [SerializeField]
    private Transform m_Container;

    public override void ConfigureCardActionUI(TM_CardAction cardAction)
    {
        ActionChoiceAction actionChoice = cardAction as ActionChoiceAction;

        if (actionChoice == null)
        {
            return;
        }

        for (int i = 0; i < actionChoice.ChoiceActions.Count; i++)
        {
            TM_CardAction choiceAction = actionChoice.ChoiceActions[i];
            // A choice whose action type has no mapped prefab is skipped silently, but its
            // separator is still placed.
            GameObject prefab = m_CardActionUIDataSet.GetPrefabByRequirementType(choiceAction.ActionType);
            if (null != prefab)
            {
                prefab.PoolInstantiate(m_Container, false, (item) =>
                {
                    item.GetComponent<BaseCardActionUI>().ConfigureCardActionUI(choiceAction);
                });                
            }

            // With three choices, separators follow only choices 0 and 1, giving A or B or C.
            if (i < actionChoice.ChoiceActions.Count - 1)
            {
                m_OrPrefab.PoolInstantiate(m_Container);
            }
        }
    }
}
