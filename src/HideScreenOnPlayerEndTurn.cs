using LorvaTor.ScreenModule;
using UnityEngine;

/// <summary>
/// This class is responsible for hiding the target screen when the local player end his turn.
/// </summary>
[RequireComponent(typeof(BaseScreen))]
public class HideScreenOnPlayerEndTurn : MonoBehaviour
{
	/// <summary>
	/// The screen to hide.
	/// </summary>
	[Tooltip("The screen to hide.")]
	[SerializeField]
	private BaseScreen m_Screen;

	/// <summary>
	/// Flag to add the screen in history on hide or not.
	/// </summary>
	[Tooltip("Flag to add the screen in history on hide or not.")]
	[SerializeField]
	private bool m_DoAddToHistory = false;

	/// <summary>
	/// Called when the gamaObject is enaled.
	/// </summary>
	private void OnEnable()
	{
		// Falls back to the BaseScreen on this object, which RequireComponent guarantees exists.
		if (null == this.m_Screen)
		{
			//try to get the BaseScreen belonging to this object.
			this.m_Screen = GetComponent<BaseScreen>();
		}
		// Subscribing in OnEnable and unsubscribing in OnDisable keeps at most one handler per
		// enabled instance on the static event.
		AttachListeners();
	}

	/// <summary>
	/// Called when the gameObject is disabled.
	/// </summary>
	private void OnDisable()
	{
		DetachListeners();
	}


	#region Listeners

	/// <summary>
	/// Attach the listeners to the events.
	/// </summary>
	private void AttachListeners()
	{
		TM_Player.EndTurn += OnPlayerEndTurn;
	}

	/// <summary>
	/// Detach the listeners from the events.
	/// </summary>
	private void DetachListeners()
	{
		TM_Player.EndTurn -= OnPlayerEndTurn;
	}

	#endregion






	#region Callbacks

	/// <summary>
	/// Callback when the local player end his turn.
	/// </summary>
	/// <param name="aSender">The sender of the event.</param>
	/// <param name="aArgs">The arguments of the event.</param>
	public void OnPlayerEndTurn(object aSender, EndTurnArgs aArgs)
	{
		// Runs on every TM_Player.EndTurn raised, with no check of which player ended the turn.
		GameManager.Instance.Game.HUD.HUDScreenManager.HideScreen(this.m_Screen, this.m_DoAddToHistory);
    }

    #endregion
}
