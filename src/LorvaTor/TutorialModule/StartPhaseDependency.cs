namespace LorvaTor.TutorialModule
{
	/// <summary>
	/// Polled: true while the current phase name matches m_StateTypeName, compared
	/// case-insensitively.
	/// </summary>
	[System.Serializable]
	public class StartPhaseDependency : TutorialDependency
	{
		[UnityEngine.SerializeField]
		private string m_StateTypeName;

		protected override void Initialize()
		{
		}

		public override void Cease()
		{
		}

		public override bool Verify()
		{
			var currentPhase = GameManager.Instance.Game.GameFlow.CurrentPhase;
			// None never matches, even if the name is set to it.
			return currentPhase != EStateMachine.None && currentPhase.ToString().ToLower() == m_StateTypeName.ToLower();
		}
	}
}
