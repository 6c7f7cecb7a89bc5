/*
 * Fills a tooltip for standard projects, milestones and awards. SetTooltipInfo casts the element
 * int to the enum of its action type. Each setter finds or builds the title and description
 * localization keys. SetInfo localizes both texts and recolours every background image and drop
 * shadow with that category's colours. The leaderboard tabs are updated for every action type,
 * including ones the switch ignores.
 */
using System;
using System.Collections.Generic;
using LorvaTor.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TooltipPanel : TogglePanel {

	[Header("Text and Image Fields")]
	[SerializeField] private TextMeshProUGUI TitleText;
	[SerializeField] private TextMeshProUGUI DescriptionText;
	[SerializeField] private List<Image> BackgroundAndDecorationImages;
	[SerializeField] private List<Shadow> BackgroundAndDecorationDropShadows;

	[Header("StandardProject, Milestone and Award Tooltip Data")]
	[SerializeField] private List<StandardProjectTooltipInfo> m_StandardProjectTooltipInfo;

	[Header("Standard Project Tooltip Colors")]
	[SerializeField] private Color m_StandardProjectBackgroundColor;
	[SerializeField] private Color m_StandardProjectShadowColor;

	[Header("Milestone Tooltip Colors")]
	[SerializeField] private Color m_MilestoneBackgroundColor;
	[SerializeField] private Color m_MilestoneShadowColor;

	[Header("Award Tooltip Colors")]
	[SerializeField] private Color m_AwardBackgroundColor;
	[SerializeField] private Color m_AwardShadowColor;

	[Header("Player Leaderboard")]
	[SerializeField] private PlayerLeaderboardTabs m_PlayerLeaderboardTabs;

	public void SetTooltipInfo(EActionType aActionType, int aElementType) {
		// The int must hold a value of the enum matching the action type; other action types
		// change no text or colour.
		switch (aActionType) {
			case EActionType.StandardProject:
			SetStandardProjectTooltipInfo((EStandardProject)aElementType);
			break;
			case EActionType.Milestone:
			SetMilestoneTooltipInfo((EMilestoneType)aElementType);
			break;
			case EActionType.Award:
			SetAwardTooltipInfo((EAwardType)aElementType);
			break;
		}

		m_PlayerLeaderboardTabs.SetLeaderboardInfo(aActionType, aElementType);
	}

	public void SetStandardProjectTooltipInfo(EStandardProject aStandardProject) {
		// Standard project text comes from the serialized list; the first entry with a matching
		// type is used, and Find yields the default value when none matches.
		System.Predicate<StandardProjectTooltipInfo> toolTipFinder = x => x.StandardProjectType == aStandardProject;
		StandardProjectTooltipInfo info = m_StandardProjectTooltipInfo.Find(toolTipFinder);
		SetInfo(info, m_StandardProjectBackgroundColor, m_StandardProjectShadowColor);
	}

	public void SetMilestoneTooltipInfo(EMilestoneType aMilestoneType) {
		// Keys are built from the lower-cased enum name. For example, a value named Builder gives
		// Board/ms_builder_title and Board/ms_builder_description.
		MilestoneTooltipInfo info = new MilestoneTooltipInfo() {
			DescriptionLocId = "Board/ms_" + aMilestoneType.ToString().ToLower() + "_description",
			TitleLocId = "Board/ms_" + aMilestoneType.ToString().ToLower() + "_title",
		};

		SetInfo(info, m_MilestoneBackgroundColor, m_MilestoneShadowColor);
	}

	public void SetAwardTooltipInfo(EAwardType aAwardType) {
		// Same pattern as milestones with the award prefix, for example Board/award_builder_title
		// for a value named Builder.
		AwardTooltipInfo info = new AwardTooltipInfo() {
			DescriptionLocId = "Board/award_" + aAwardType.ToString().ToLower() + "_description",
			TitleLocId = "Board/award_" + aAwardType.ToString().ToLower() + "_title",
		};

		SetInfo(info, m_AwardBackgroundColor, m_AwardShadowColor);
	}

	private void SetInfo(TooltipInfo aTooltipInfo, Color aBackgroundColor, Color aShadowColor) {
		this.TitleText.text = LocalizationInterface.GetLocalizedText(aTooltipInfo.TitleLocId);
		this.DescriptionText.text = LocalizationInterface.GetLocalizedText(aTooltipInfo.DescriptionLocId);
		// Every image gets the same background colour and every shadow the same effect colour, so
		// one category's palette replaces the last.
		foreach (var bgImg in this.BackgroundAndDecorationImages)
		{
			bgImg.color = aBackgroundColor;
		}

		foreach (var dropShadow in this.BackgroundAndDecorationDropShadows)
		{
			dropShadow.effectColor = aShadowColor;
		}
	}
}
