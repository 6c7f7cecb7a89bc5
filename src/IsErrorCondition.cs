/*
 * A state-machine condition that holds when the authentication manager's cached state is
 * NoNetwork. Begin caches the singleton and End clears it, so IsSatisfied must be called between
 * the two.
 */
using UnityEngine;
using LorvaTor;
using LorvaTor.StateMachine;
using LorvaTor.EltaVio;

[CreateAssetMenu(menuName = "State Machine/IsErrorCondition")]
public class IsErrorCondition : USerializableCondition
{
    private AsmodeeManager m_AsmodeeManager;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_AsmodeeManager = MonoSingleton<AsmodeeManager>.Instance;
    }
    public override void End()
    {
        m_AsmodeeManager = null;
    }

    public override bool IsSatisfied()
    {
        return m_AsmodeeManager.StateCachedValue == AsmodeeManager.AuthenticationState.NoNetwork;
    }
}
