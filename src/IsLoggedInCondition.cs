/*
 * A state-machine condition that holds only while the cached authentication state is
 * Authenticated. Begin stores the manager, End nulls it, and IsSatisfied dereferences it in
 * between.
 */
using UnityEngine;
using LorvaTor;
using LorvaTor.StateMachine;
using LorvaTor.EltaVio;

public class IsLoggedInCondition : USerializableCondition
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
        return m_AsmodeeManager.StateCachedValue == AsmodeeManager.AuthenticationState.Authenticated;
    }
}
