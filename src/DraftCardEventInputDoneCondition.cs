/*
 * Accepts a draft card event as done input only when the base player checks pass and the request
 * draft card state's count matches the selections.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;

public class DraftCardEventInputDoneCondition : InputDoneCondition<DraftCardEvent>
{
    private RequestDraftCardEventState m_RequestDraftCardEventState;


    protected override void InitializeData(IServiceProvider aServiceProvider)
    {
        base.InitializeData(aServiceProvider);

        m_RequestDraftCardEventState = aServiceProvider.GetState<RequestDraftCardEventState>();
    }

    protected override void CleanData()
    {
        base.CleanData();

        m_RequestDraftCardEventState = null;
    }

    public override bool IsEventValid(DraftCardEvent aInput)
    {
        // Example: with CardCountToSelect 2, an event with 2 turn-selected cards passes and one
        // with 1 does not.
        return base.IsEventValid(aInput) && m_RequestDraftCardEventState.CardCountToSelect == aInput.TurnSelectedCards.Count;
    }
}
