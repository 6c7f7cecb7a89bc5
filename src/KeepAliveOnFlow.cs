/*
 * At Awake, keeps its GameObject only when the game's current state machine is in the allowed
 * list, and destroys it otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class KeepAliveOnFlow : MonoBehaviour
{
    [SerializeField]
    [Tooltip("Game flows in which this object is allowed to stay alive.")]
    private List<EStateMachine> m_AllowedFlows = null;

    private void Awake()
    {
        EStateMachine currentFlow = GameManager.Instance.Game.GameInfo.CurrentStateMachineID;

        if (m_AllowedFlows.Contains(currentFlow))
        {
            // Only this component is removed; the GameObject stays.
            Destroy(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
