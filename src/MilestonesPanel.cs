/*
 * Milestone panel that creates one MilestoneElement per milestone of the current board type in
 * Awake, wires each to the shared controller and tooltip, and adds it to the inherited element
 * list. When shown it also displays the milestone score reward for that board.
 */
using LorvaTor;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;

public class MilestonesPanel : AchievementPanelBase
{
	[Header("Sub Header")]
	[SerializeField]
	private TextMeshProUGUI m_RewardAmountText;

	[Header("Prefabs")]
	[SerializeField]
	private Transform MilestonesListParent;
	[SerializeField]
	private MilestoneElement MilestonePrefab;

	protected override int GetPurchasedAmount()
	{
		return GameManager.Instance.Game.GameData.MilestonesData.PurchasedAchievements;
	}

	void Awake()
	{
		var milestoneTypes = AchievementUtility.MilestoneTypesByBoardType(GameManager.Instance.Game.GameData.BoardData.BoardType);
		foreach (var milestoneType in milestoneTypes)
		{
			MilestoneElement milestoneElement = Instantiate(MilestonePrefab, MilestonesListParent);
			milestoneElement.MilestoneType = milestoneType;
			milestoneElement.InitializeElement(m_DecreaseCostController, m_TooltipPanel);
			// Adding to the list lets the inherited show logic refresh these generated rows.
			m_ActionElements.Add(milestoneElement);
		}
	}

	public override void ShowPanel(bool aValue)
	{
		base.ShowPanel(aValue);
		if (aValue)
			UpdateRewardAmount();
	}

	private void UpdateRewardAmount()
	{
		m_RewardAmountText.text = GameManager.Instance.DataSet.GetAchievementsDataInfo(GameManager.Instance.Game.GameData.BoardData.BoardType).MilestoneScoreValue.ToString();
	}
}
