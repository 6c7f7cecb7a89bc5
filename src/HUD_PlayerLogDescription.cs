/*
 * Shows a one-line log of a player's action on a background in that player's color, fading it in
 * and out with DOTween. ShowPlayerLog builds the text and enters Showing; HidePlayerLog stores a
 * callback and requests Hiding; Update drives the fades per state, and Hide's completion clears
 * the entry and runs the callback. The m_AnimTriggered flag lets only one fade run at a time.
 */
using RentaBex.WelviNor.Game.Domain.GameState.Events;
using LorvaTor;
using LorvaTor.Localization;
using System;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HUD_PlayerLogDescription : MonoBehaviour
{
	private class PlayerLogDescriptionInfo
	{
		public string Text;

		public Color BackgroundColor;

		public GameActionEvent GameActionEvent;

		public PlayerLogDescriptionInfo(string aText, Color aBackgroundcolor, GameActionEvent aActionEvent)
		{
			Text = aText;
			BackgroundColor = aBackgroundcolor;
			GameActionEvent = aActionEvent;
		}
	}

	private enum ELogDescriptionState
	{
		Idle,
		Showing,
		Hiding,
		ForceHiding
	}

	[Header("References")]
	[SerializeField]
	private TextMeshProUGUI LogText;

	[SerializeField]
	private CanvasGroup CanvasGroup;

	[SerializeField]
	private Image BackgroundImage;

	[Header("Parameters")]
	[SerializeField]
	private ScaledFloat m_PlayerLogMinTime = new ScaledFloat(3f, ApplicationManager.FeedbackDurationScaler);

	[SerializeField]
	private ScaledFloat m_AnimTime = new ScaledFloat(0.5f, ApplicationManager.FeedbackDurationScaler);

	private PlayerLogDescriptionInfo m_CurrentPlayerInfoDescDisplayed;

	private Action m_HideDescriptionCallback;

	private ELogDescriptionState State;

	private float m_LogDescriptionStartTime;

	private bool m_WaitingToGoIntoHidingState;

	private bool m_AnimTriggered;

	public void Start()
	{
		// Never interactive and never blocks raycasts, so the log does not swallow clicks meant
		// for the HUD beneath it.
		this.CanvasGroup.interactable = (this.CanvasGroup.blocksRaycasts = false);
		CanvasGroup.alpha = 0f;
	}

	public void Update()
	{
		// With nothing displayed there is no state work, so a hide request only acts while an
		// entry is up.
		if (this.m_CurrentPlayerInfoDescDisplayed == null)
		{
			return;
		}
		switch (State)
		{
		case ELogDescriptionState.Showing:
			// The flag keeps the fade-in from restarting on every frame spent in Showing.
			if (!m_AnimTriggered)
			{
				m_AnimTriggered = true;
				DG.Tweening.TweenSettingsExtensions.AppendCallback(DG.Tweening.TweenSettingsExtensions.Append(DG.Tweening.DOTween.Sequence(),
					DG.Tweening.DOTween.To(new DG.Tweening.Core.DOSetter<float>(delegate(float a)
					{
						this.CanvasGroup.alpha = a;
					}), this.CanvasGroup.alpha, 1f, m_AnimTime)), delegate
					{
						// A hide requested mid-fade keeps its state here, and clearing the flag
						// lets its fade start on a later frame.
						if(State == ELogDescriptionState.Showing)
							State = ELogDescriptionState.Idle;

						m_AnimTriggered = false;
					});
			}
			break;
		case ELogDescriptionState.Idle:
			break;
		case ELogDescriptionState.Hiding:
			// Counts from when the log was shown: shown at t=10, hidden at t=11, with a 3 s
			// minimum the fade starts on the first frame after t=13.
			if (UnityEngine.Time.time - m_LogDescriptionStartTime > m_PlayerLogMinTime)
			{
				this.Hide(m_AnimTime);
			}
			break;
		case ELogDescriptionState.ForceHiding:
			// A zero-duration fade, so the entry vanishes at once.
			Hide(0);
			break;
		}
	}

	private void Hide(float AnimTime)
	{
		if (m_AnimTriggered == false)
		{
			m_AnimTriggered = true;
			DG.Tweening.TweenSettingsExtensions.AppendCallback(DG.Tweening.TweenSettingsExtensions.Append(DG.Tweening.DOTween.Sequence(),
				DG.Tweening.DOTween.To(new DG.Tweening.Core.DOSetter<float>(delegate(float a)
				{
					this.CanvasGroup.alpha = a;
				}), this.CanvasGroup.alpha, 0f, AnimTime)), delegate
				{
					m_CurrentPlayerInfoDescDisplayed = null;
					State = ELogDescriptionState.Idle;

					if (m_HideDescriptionCallback != null)
					{
						m_HideDescriptionCallback();
						// Dropped after one call so a later hide cannot run it twice.
						m_HideDescriptionCallback = null;
					}

					m_AnimTriggered = false;
				});
		}
	}

	private void SetCurrentPlayerInfoDescription(PlayerLogDescriptionInfo aNewCurrentInfoDesc)
	{
		this.m_CurrentPlayerInfoDescDisplayed = aNewCurrentInfoDesc;

		this.BackgroundImage.color = this.m_CurrentPlayerInfoDescDisplayed.BackgroundColor;
		this.LogText.text = this.m_CurrentPlayerInfoDescDisplayed.Text;

		this.State = ELogDescriptionState.Showing;

		this.m_LogDescriptionStartTime = UnityEngine.Time.time;
	}

	public void ShowPlayerLog(GameActionEvent aGameActionEvent)
	{
		TM_Game gameManager = MonoSingleton<GameManager>.Instance.Game;
		TM_GameDataSet gameDataSet = MonoSingleton<GameManager>.Instance.DataSet;

		EPlayerColor playerColor = gameManager.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID).PlayerColor;
		PlayerColorDefinition playerColorDefinition = gameDataSet.ColorBank.GetPlayerColorDefinition(playerColor);

		string playerLocName = LocalizationInterface.GetLocalizedText(playerColorDefinition.LocalizationId);

		StringBuilder sb = new StringBuilder();
		sb.Append(string.Format(LocalizationInterface.GetLocalizedText("Log/Player"), playerLocName));

		var action = PlayerAction.GetPlayerActionByPathID(aGameActionEvent.GameActionID, aGameActionEvent.PlayerLocalID);

		// Nothing is shown then, so the previous entry and state stay as they were.
		if (action == null)
		{
			Debug.LogError("Unable to find action to log. GameActionID : " + aGameActionEvent.GameActionID + ". PlayerLocalID" + aGameActionEvent.PlayerLocalID);
			return;
		}

		// Corporation actions read as a forced action followed by the corporation name in
		// parentheses.
		if (action.IsCorporationAction)
		{
			var corp = gameManager.GameData.GetPlayerBoardData(aGameActionEvent.PlayerLocalID);
			var corpATInfo = gameDataSet.CorporationDataSet.GetDataInfoByCorporationType(corp.Corporation);

			sb.AppendFormat("{0} ({1})", LocalizationInterface.GetLocalizedText("Log/ForcedAction"), LocalizationInterface.GetLocalizedText(corpATInfo.CorporationNameLocalizationId));
		}
		else
		{
			sb.AppendFormat(" {0}", action.GetPlayerLogString(aGameActionEvent));
		}

		PlayerLogDescriptionInfo newCurrentInfoDesc = new PlayerLogDescriptionInfo(sb.ToString(), playerColorDefinition.MainColor, aGameActionEvent);
		this.SetCurrentPlayerInfoDescription(newCurrentInfoDesc);
	}

	public void HidePlayerLog(GameActionEvent aGameActionEvent, Action aCallback)
	{
		// With nothing displayed the callback runs at once instead of after a fade.
		if (m_CurrentPlayerInfoDescDisplayed == null)
		{
			aCallback();
		}
		else
		{
			m_HideDescriptionCallback = aCallback;
			this.State = ELogDescriptionState.Hiding;

			// A hide within 0.1 s of showing skips both the minimum time and the fade.
			if (UnityEngine.Time.time - m_LogDescriptionStartTime < 0.1f)
			{
				State = ELogDescriptionState.ForceHiding;
			}
		}
	}
}
