/*
 * Satisfied once the end game phase state, fetched from the service provider in Begin, reports its
 * animation done; End drops the reference.
 */
using LorvaTor.StateMachine;


public class EndEndGamePhaseCondition : USerializableCondition
{
    private EndGamePhase m_EndGamePhase;


    public override void Begin(IServiceProvider aServiceProvider)
    {
        m_EndGamePhase = aServiceProvider.GetState<EndGamePhase>();
    }

    public override void End()
    {
        m_EndGamePhase = null;
    }

    public override bool IsSatisfied()
    {
        return m_EndGamePhase.IsAnimationDone;
    }
}
