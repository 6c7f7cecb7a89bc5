/*
 * A state-machine condition that holds while the cached authentication state is either
 * authenticating step, to the REST API or to the scalable server. The manager reference is valid
 * only between Begin and End.
 */
using UnityEngine;
using LorvaTor;
using LorvaTor.StateMachine;
using LorvaTor.EltaVio;

public class IsLoggingInCondition : USerializableCondition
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
        return m_AsmodeeManager.StateCachedValue == AsmodeeManager.AuthenticationState.AuthenticatingToRestAPI || m_AsmodeeManager.StateCachedValue == AsmodeeManager.AuthenticationState.AuthenticatingToScalableServer;
    }
}
