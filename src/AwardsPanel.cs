/*
 * Award panel that creates one AwardElement per award of the current board type in Awake, wires
 * each to the shared controller and tooltip, and adds it to the inherited element list. When shown
 * it also fills in the first and second place score rewards for that board.
 */
using LorvaTor;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;

public class AwardsPanel : AchievementPanelBase
{
	[Header("Sub Header")]
	[SerializeField]
	private TextMeshProUGUI m_FirstPlaceRewardAmountText;
	[SerializeField]
	private GameObject m_SecondPlaceRewardAmountGO;
	[SerializeField]
	private TextMeshProUGUI m_SecondPlaceRewardAmountText;

	[Header("Prefabs")]
	[SerializeField]
	private Transform AwardListParent;
	[SerializeField]
	private AwardElement AwardPrefab;

	protected override int GetPurchasedAmount()
	{
		return GameManager.Instance.Game.GameData.AwardsData.PurchasedAchievements;
	}

	void Awake()
	{
		var awardTypes = AchievementUtility.AwardTypesByBoardType(GameManager.Instance.Game.GameData.BoardData.BoardType);
		foreach (var awardType in awardTypes)
		{
			AwardElement awardElement = Instantiate(AwardPrefab, AwardListParent);
			awardElement.AwardType = awardType;
			awardElement.InitializeElement(m_DecreaseCostController, m_TooltipPanel);
			// Adding to the list lets the inherited show logic refresh these generated rows.
			m_ActionElements.Add(awardElement);
		}
	}

	public override void ShowPanel(bool aValue)
	{
		base.ShowPanel(aValue);
		if (aValue)
			UpdateRewardAmount();
	}

	protected void UpdateRewardAmount()
	{
		m_FirstPlaceRewardAmountText.text = GameManager.Instance.DataSet.GetAchievementsDataInfo(GameManager.Instance.Game.GameData.BoardData.BoardType).FirstAwardScoreValue.ToString();

		// The second place reward row appears only for more than two players, so a two-player game
		// hides it, though its text is still set.
		m_SecondPlaceRewardAmountGO.SetActive(GameManager.Instance.Game.GameInfo.GetPlayerCount() > 2);
		m_SecondPlaceRewardAmountText.text = GameManager.Instance.DataSet.GetAchievementsDataInfo(GameManager.Instance.Game.GameData.BoardData.BoardType).SecondAwardScoreValue.ToString();
	}
}
