/*
 * Owns the row of top action buttons and the purchased award and milestone rows. A click on any
 * button routes here: the action popup opens or switches to that action type, and only buttons of
 * that type stay selected. In solo mode, Start drops every button except the standard project one.
 * The class also drives a flash effect on a shared button material.
 */
using LorvaTor;
using LorvaTor.ScreenModule;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HUD_TopActionButtons : MonoBehaviour
{
	[SerializeField] private List<HUD_TopActionButton> ActionButtons;

	[SerializeField] private HUD_PurchasedMilestones PurchasedMilestoneAchievements;
	[SerializeField] private HUD_PurchasedAwards PurchasedAwardAchievements;

	[SerializeField] private Material ButtonMaterial;
	[SerializeField] private float EffectSpeed;

	public void Start()
    {
		// Solo mode keeps only the standard project button. The loop runs backwards so RemoveAt does not skip
		// the entry that moves into the freed index.
		if(MonoSingleton<GameManager>.Instance.Game.GameInfo.GameVariantInfo.VariantType == EGameVariant.SoloMode)
		{
			for(int i = ActionButtons.Count - 1; i >= 0; --i)
            {
				if(ActionButtons[i].GetActionType() != EActionType.StandardProject)
                {
					ActionButtons[i].gameObject.SetActive(false);
					ActionButtons.RemoveAt(i);
				}
            }
		}
    }

	public void EnableButtons(bool aActive)
	{
		foreach(HUD_TopActionButton actionButton in ActionButtons)
		{
			actionButton.EnableButton(aActive);
		}
	}

	public void DisableSelectedStateAllButtons()
	{
		foreach(HUD_TopActionButton actionButton in ActionButtons)
		{
			actionButton.EnableSelectedState(false);
		}
	}

	public void OnClick(EActionType aActionType)
	{
		if(MonoSingleton<ScreenManager>.Instance.IsScreenShown(EScreen.ActionPopup))
		{
			// An open popup only switches to the clicked action. Otherwise the popup is opened
			// through the HUD screen manager, with the action buttons and player tray listed.
			var actionScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.ActionPopup) as ActionPopup;
			actionScreen.ActivatePopup(aActionType);
		}
		else
		{
			MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.ShowScreen(EScreen.ActionPopup, "", aActionType, new List<EHudScreenElements>() { EHudScreenElements.ActionButtons, EHudScreenElements.PlayerTray });
		}

		foreach (HUD_TopActionButton actionButton in ActionButtons)
		{
			actionButton.EnableSelectedState(actionButton.GetActionType() == aActionType);
		}
	}

	public void HideAwardsAndMilestoneButtons()
	{
		foreach (var actionButton in ActionButtons)
		{
			if(actionButton.GetActionType() == EActionType.Milestone || actionButton.GetActionType() == EActionType.Award)
			{
				// This disables the button's component, not its GameObject, so the GameObject
				// stays active.
				actionButton.enabled = false;
			}
		}
	}

	public void UpdateAwardsAndMilestones()
	{
		PurchasedMilestoneAchievements.ResetAchievementsFromGameData();
		PurchasedAwardAchievements.ResetAchievementsFromGameData();
	}

	IEnumerator AnimateFlash()
	{
		var timer = 0f;
		// The timer rises by Time.deltaTime * EffectSpeed each frame. For example, EffectSpeed 2
		// at 60 fps adds about 0.033 per frame, so the timer reaches 1 in about 30 frames. A zero
		// or negative EffectSpeed never ends the loop.
		while (timer <= 1f)
		{
			ButtonMaterial.SetFloat("_TimeControll", timer);
			timer += Time.deltaTime * EffectSpeed;
			yield return true;
		}
		// Sets the end value to exactly 1, because the last value written inside the loop can be
		// below 1.
		ButtonMaterial.SetFloat("_TimeControll", 1);
	}

	public void AnimateEffect()
	{
		StartCoroutine(AnimateFlash());
	}
}
