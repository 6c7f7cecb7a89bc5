/// <summary>
/// Passive effect with no data, listeners, activation logic or custom value; it carries only the
/// base trigger count and action list for its player.
/// </summary>
public class PsychrophilesPassiveEffect : PlayerPassiveEffect
{
    public PsychrophilesPassiveEffect(int aPlayerID) : base(aPlayerID)
    {
    
    }

    protected override float GetPassiveEffectCustomValue()
    {
        return 0.0f;
    }

    protected override void InitializeData()
    {
    
    }

    protected override void AttachListeners()
    {
    
    }

    public override void DetachListeners()
    {
    
    }

    protected override void ActivatePassiveEffect()
    {
    
    }
}
