/*
 * Solo action state: every turn grants the full MaxNbActionPerTurn without reading the event
 * history.
 */
using LorvaTor;

public class RequestSoloGameActionEventState : RequestGameActionEventState
{
    protected override int GetRemainingActionsCount ( TM_Player aPlayer )
    {
        return MonoSingleton<GameManager>.Instance.DataSet.MaxNbActionPerTurn;
    }
}
