/*
 * Passive effect that reacts to global parameter changes and triggers when its owner is the
 * current player. AttachListeners and DetachListeners subscribe and unsubscribe it on a static
 * event. When activated, it builds a player action from its terraforming rating effect data and
 * queues it.
 */
using LorvaTor;

public class OnGlobalParameterIncreasePassiveEffect : PlayerPassiveEffect
{
	public OnGlobalParameterIncreasePassiveEffect(int aPlayerID, TM_CardEffect aEffectData) : base(aPlayerID)
	{
		// The effect data must be an IncreaseTerraformingRatingEffect; any other type leaves the
		// field null.
		this.m_EffectData = (aEffectData as IncreaseTerraformingRatingEffect);
		this.aGame = MonoSingleton<GameManager>.Instance.Game;
	}

	protected override void ActivatePassiveEffect()
	{
		PlayerActionCreationArgs aCreationArgs = new PlayerActionCreationArgs
		{
			PlayerID = this.PlayerID
		};
		PlayerAction aData = this.m_EffectData.CreatePlayerAction(aCreationArgs);
		base.AddPlayerAction(aData);
	}

	private void OnGlobalParameterIncreaseHandler(int value, TM_GlobalParameterData eGlobalParameter)
	{
		// Temperature changes are halved (a step raises it by 2 degrees), so each step of each
		// parameter gives one rating.
		if (eGlobalParameter.GlobalParameterType == EGlobalParameter.TemperatureLevel)
		{
			// Integer division: a change of 4 gives 2 and a change of 1 gives 0.
			value /= 2;
		}
		// Changes made during another player's turn are ignored.
		if (this.aGame.GameInfo.CurrentPlayerLocalId == this.PlayerID)
		{
			this.TriggerEffect(value);
		}
	}

	protected override float GetPassiveEffectCustomValue()
	{
		return 1f;
	}

	protected override void InitializeData()
	{
	}

	protected override void AttachListeners()
	{
		// The event is static, so the handler keeps receiving changes until DetachListeners
		// removes it.
		TM_GlobalParameterData.OnGlobalParameterChanged += this.OnGlobalParameterIncreaseHandler;
	}

	public override void DetachListeners()
	{
		TM_GlobalParameterData.OnGlobalParameterChanged -= this.OnGlobalParameterIncreaseHandler;
	}

	private IncreaseTerraformingRatingEffect m_EffectData;

	private TM_Game aGame;

	private int m_CardID;

	private int m_increaseValue = 1;
}
