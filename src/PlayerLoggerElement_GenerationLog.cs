/*
 * Generation separator row. When the game uses a prelude phase it shows the prelude container for
 * generation 1, and otherwise the generation container. It then writes the generation number into
 * the text.
 */
using UnityEngine;
using LorvaTor;

public class PlayerLoggerElement_GenerationLog : PlayerLoggerElement
{
	#region VARIABLES
	[SerializeField]
	protected GameObject m_generationContainer;

	[SerializeField]
	protected GameObject m_preludeContainer;
	#endregion

	#region METHODS

	#region Initialization
	public void Initialize(int aGenerationLevel)
	{
		// if prelude and it is first generation, we enabled prelude container else we can generation container.
		bool aPreludeActive = MonoSingleton<GameManager>.Instance.Game.GameInfo.UsePreludePhase;
		m_preludeContainer.SetActive(aPreludeActive && aGenerationLevel == 1);
		m_generationContainer.SetActive(!aPreludeActive || aPreludeActive && aGenerationLevel != 1);

		// With a prelude, -1 is shown as 1. For example, Initialize(-1) with a prelude turns the
		// prelude container off, turns the generation container on (since -1 is not 1) and writes
		// "1".
		aGenerationLevel = (aPreludeActive && aGenerationLevel == -1) ? 1 : aGenerationLevel;
		m_GenerationLevel = aGenerationLevel;
		m_Text.text = "" + m_GenerationLevel;
	}
	#endregion
	#endregion
}
