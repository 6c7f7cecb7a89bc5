/// <summary>
/// Gives the owner 2 MegaCredits each time they play an event card. The listener on
/// CardPlayerAction.OnEventCardPlayed ignores other players' events and calls TriggerEffect, and
/// ActivatePassiveEffect queues the MegaCredit increase. The AI value is 0.
/// </summary>
public class OnCardEventPlayedPassiveEffect : PlayerPassiveEffect
{
    public OnCardEventPlayedPassiveEffect(int aPlayerID) : base(aPlayerID) { }

    protected override void ActivatePassiveEffect()
    {
        AddPlayerAction(new IncreaseResourcePlayerAction(PlayerID, EResourceType.MegaCredit, false, 2));
    }

    #region Events
    public void OnCardEventPlayedHandler(int aPlayerID, int aCardID)
    {
        if (aPlayerID != PlayerID)
            return;
        TriggerEffect();
    }
    #endregion

    #region Evaluator
    protected override float GetPassiveEffectCustomValue()
    {
        return 0;
    }
    #endregion

    protected override void InitializeData()
    {

    }

    protected override void AttachListeners()
    {
        CardPlayerAction.OnEventCardPlayed += OnCardEventPlayedHandler;

    }

    public override void DetachListeners()
    {
        CardPlayerAction.OnEventCardPlayed -= OnCardEventPlayedHandler;

    }
}
