/*
 * Satisfied when the event provider's current status passes HasFlags against the status picked in
 * the inspector. The provider is fetched in Begin and released in End, so IsSatisfied only works
 * between those two calls.
 */
using System;
using LorvaTor;

using UnityEngine;

using StateMachine = LorvaTor.StateMachine;


[Serializable]
[CreateAssetMenu(menuName = "State Machine/Condition/CheckProvidedEventStatusCondition")]
public class CheckProvidedEventStatusCondition : StateMachine.USerializableCondition
{
    [SerializeField]
    private TM_EventProvider.EStatus m_StatusToCheck;

    protected TM_EventProvider _EventProvider;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        _EventProvider = aServiceProvider.GetEventProvider();
    }

    public override void End()
    {
        _EventProvider = null;
    }

    public override bool IsSatisfied()
    {
        return _EventProvider.CurrentStatus.HasFlags(m_StatusToCheck);
    }
}
