/*
 * Collects a player's starting choices while this state is active. On entry, after the base class
 * sets the default StartingCardEvent, it copies the provider into m_BufferedEventProvider, resets
 * the live provider and subscribes to the research-card, prelude-card and corporation input
 * events. Input from the buffered event's player is copied into the buffered event. On exit it
 * unsubscribes and restores the buffer.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;

[System.Serializable]
public class RequestStartingCardEventState : RequestInputState<StartingCardEvent>
{
    TM_EventProvider m_BufferedEventProvider;

    protected override void BeginState(IServiceProvider aServiceProvider)
    {
        base.BeginState(aServiceProvider);


        m_BufferedEventProvider = new TM_EventProvider(_EventProvider);
        _EventProvider.Reset();

        AttachListeners();
    }

    protected override void EndState()
    {
        DetachListeners();
        // Restoring before base.EndState matters, because that method reads the provider's status
        // and event to decide whether to handle the input.
        _EventProvider.Copy(m_BufferedEventProvider);

        base.EndState();
    }

    protected override void CleanData()
    {
        base.CleanData();

        m_BufferedEventProvider = null;
    }

    public override StartingCardEvent GetDefaultInput(int aPlayerID, int aProxyPlayerID)
    {
        return new StartingCardEvent(aPlayerID, aProxyPlayerID);
    }

    public override void RequestInput() { }

    void AttachListeners()
    {
        RequestSelectResearchCardsEventState.PlayerInputSent += OnInputSent;
        RequestSelectPreludeCardsEventState.PlayerInputSent += OnInputSent;
        RequestStartingCorporationEventState.PlayerInputSent += OnInputSent;
    }

    void DetachListeners()
    {
        RequestSelectResearchCardsEventState.PlayerInputSent -= OnInputSent;
        RequestSelectPreludeCardsEventState.PlayerInputSent -= OnInputSent;
        RequestStartingCorporationEventState.PlayerInputSent -= OnInputSent;
    }

    void OnInputSent( RentaBex.WelviNor.Plugin.Domain.GameState.IEvent aInput )
    {
        if(aInput.PlayerLocalID == m_BufferedEventProvider.CurrentEvent.PlayerLocalID)
            m_BufferedEventProvider.CurrentEvent.Copy(aInput);
    }
}
