/*
 * Tutorial overlay that picks a step's popup from a type-to-popup list, tints a full-screen
 * blocker and fades the panel through a canvas group. UI handlers re-raise blocker and button
 * presses as events for listeners. On each step change it re-enables shortcuts and turns input
 * bindings off. It then flips both back only when the next step shows a button. The back button
 * hides the panel and asks whether to skip the tutorial, restoring the panel on no or close.
 */
using LorvaTor;
using LorvaTor.InputMapping;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using LorvaTor.TutorialModule;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialScreen : BaseScreen
{
	#region References

	[Header("References")]
	public Transform ArrowContainer;
	public Transform ContentPanel;

	[Header("Blocker")]
	[SerializeField]
	private GameObject m_Blocker;
	[SerializeField]
	private Image BlockerImage;
	[SerializeField]
	private Color BlockerBlackOpacity;
	[SerializeField]
	private Color BlockerTransparentOpacity;

	[SerializeField]
	private CanvasGroup m_CanvasGroup;

	[Header("Popup Map")]
	[SerializeField]
	private List<PopupByType> m_Popups;

	[SerializeField]
	private RectTransform m_Arrow;

	[SerializeField]
	private ShortcutsDisabler m_ShortcutsDisabler;

	[SerializeField]
	private InputBindingBehaviour m_InputBindingBehaviour;
	#endregion References

	public event Action OnBlockerTriggered;

	private void RaiseOnBlockerTriggered()
	{
		if (OnBlockerTriggered != null)
		{
			OnBlockerTriggered.Invoke();
		}
	}

	public event Action OnButtonTriggered;

	private void RaiseOnButtonTriggered()
	{
		if (OnButtonTriggered != null)
		{
			OnButtonTriggered.Invoke();
		}
	}

	/// <summary>
	/// Set by SelectPopup; if a later step's type matches no entry, this still refers to the
	/// previous popup.
	/// </summary>
	private TutorialPopup m_CurrentPopup;

	#region Popup
	public void ShowTutorial(TM_TutorialStep aStep)
	{
		SelectPopup(aStep);
	}

	private void SelectPopup(TM_TutorialStep aStep)
	{
		ETutorialPopupType selectedPopup = ETutorialPopupType.None;
		selectedPopup = aStep.PopupType;

		if (m_CurrentPopup != null)
		{
			m_CurrentPopup.gameObject.SetActive(false); //Handle Text component spazzing
		}

		// Every listed popup is visited: matches are shown and the rest hidden, so with duplicate
		// types the last match becomes current.
		foreach (var popup in m_Popups)
		{
			if (popup.PopupType == selectedPopup)
			{
				m_CurrentPopup = popup.Popup;
				m_CurrentPopup.Show();
			}
			else
			{
				popup.Popup.Hide();
			}
		}
		if (m_CurrentPopup != null)
		{
			m_CurrentPopup.Initialize(aStep);
		}
	}
	#endregion Popup

	#region Blocker
	public void ShowBlocker(bool aUseBlackOpacity)
	{
		m_Blocker.SetActive(true);
		BlockerImage.color = aUseBlackOpacity ? BlockerBlackOpacity : BlockerTransparentOpacity;
	}

	public void HideBlocker()
	{
		m_Blocker.SetActive(false);
	}
	#endregion Blocker

	public void ShowPopup(TM_TutorialStep aStep)
	{
		m_CanvasGroup.alpha = 1;
		// The chained assignment sets both flags true so the panel takes clicks again after
		// HidePopup or the back button.
		m_CanvasGroup.blocksRaycasts = m_CanvasGroup.interactable = true;
		SelectPopup(aStep);
	}

	public void HidePopup()
	{
		// Besides hiding the popup, the canvas group is zeroed so the invisible panel stops
		// catching raycasts.
		m_Arrow.gameObject.SetActive(false);
		if (m_CurrentPopup != null)
		{
			m_CurrentPopup.Hide();
		}
		m_CanvasGroup.alpha = 0;
		m_CanvasGroup.blocksRaycasts = m_CanvasGroup.interactable = false;
	}

	public void OnBlockerTriggeredHandler()
	{
		RaiseOnBlockerTriggered();
	}

	public void OnButtonTriggeredHandler()
	{
		RaiseOnButtonTriggered();
	}

	public override bool OnBackButtonClick()
	{
		m_CanvasGroup.alpha = 0;
		m_CanvasGroup.interactable = m_CanvasGroup.blocksRaycasts = false;

		GenericPopupInfo choices = new GenericPopupInfo();

		// Choosing yes quits the game to the background screen; no and close both undo the fade
		// applied above.
		choices.YesButtonCallback = () => MonoSingleton<GameManager>.Instance.Game.QuitGame(false, EScreen.BackgroundScreen);

		choices.NoButtonCallback = choices.CloseButtonCallback = () =>
		{
			m_CanvasGroup.alpha = 1;
			m_CanvasGroup.interactable = m_CanvasGroup.blocksRaycasts = true;
		};

		GenericPopup.Show(EGenericPopupPreset.YesNoCancel, LocalizationInterface.GetLocalizedText("Menus/SkipTutorial"), choices);
		return true;
	}

	public void OnTutorialStepChange(UnityEngine.Object aSender, UnityEngine.Object aArgs)
	{
		if (aSender as TutorialBehaviour == null)
		{
			return;
		}

		TutorialStepChangeEventArgs args = aArgs as TutorialStepChangeEventArgs;
		if (args == null)
		{
			return;
		}

		// Restores the defaults first, so a step without a button leaves shortcuts enabled and
		// bindings off.
		m_ShortcutsDisabler.RevertDisableShortcuts();
		m_InputBindingBehaviour.enabled = false;

		// A next step of another step type is treated like one without a button.
		TM_TutorialStep tmStep = args.NextStep as TM_TutorialStep;
		if (tmStep != null && tmStep.ShowButton)
		{
			m_ShortcutsDisabler.DisableShortcuts();
			m_InputBindingBehaviour.enabled = true;
		}
	}
}
