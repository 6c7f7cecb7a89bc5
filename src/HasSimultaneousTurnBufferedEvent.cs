/*
 * Satisfied while the simultaneous turn buffer, fetched in Begin, holds a buffered event, that is,
 * while BufferedEvent is not null; End releases the buffer.
 */
using System;
using LorvaTor;

using StateMachine = LorvaTor.StateMachine;


public class HasSimultaneousTurnBufferedEvent : StateMachine.USerializableCondition
{
    private SimultaneousTurnBuffer m_SimultaneousTurnBuffer;

    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_SimultaneousTurnBuffer = aServiceProvider.GetSimultaneousTurnBuffer();
    }

    public override void End()
    {
        m_SimultaneousTurnBuffer = null;
    }

    public override bool IsSatisfied()
    {
        return m_SimultaneousTurnBuffer.BufferedEvent != null;
    }
}
