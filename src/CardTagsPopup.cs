/*
 * Popup listing tag counts for one player twice: tags already collected, from the player's
 * TagBank, and tags on cards in hand, totalled in a fresh TM_TagDataBank. Both lists go through
 * InitTagsUI, which adds one pooled row per tag type with a positive count and shows the total.
 */
using TorsaNix.Utils;
using LorvaTor;
using LorvaTor.Pooling;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;

public class CardTagsPopup : BaseScreen
{
	[SerializeField]
	private CardTagElement CardTagElementPrefab;

	[SerializeField]
	private Transform CardInfoContainer;
    
	[SerializeField]
	private Transform m_HandCardInfoContainer;

	[SerializeField]
	private TextMeshProUGUI TotalTagQuantityText;
    
	[SerializeField]
	private TextMeshProUGUI m_TotalHandTagQuantityText;

	[SerializeField]
	private GameObject NoTagCollectedText;
    
	[SerializeField]
	private GameObject m_HandTagCountText;

	public override void InitInfo(object aInitInfo)
	{
		base.InitInfo(aInitInfo);
		// The init argument must be a boxed int holding the player's local ID; any other type
		// makes the cast throw.
		int playerLocalId = (int)aInitInfo;
		TM_PlayerBoardData playerBoardData = MonoSingleton<GameManager>.Instance.Game.GameData.GetPlayerBoardData(playerLocalId);

		InitTagsUI(playerBoardData.TagBank, CardInfoContainer, NoTagCollectedText, TotalTagQuantityText);

		// A new bank collects tags from each hand card, so the player's own TagBank is not
		// changed.
		var handTagsBank = new TM_TagDataBank();
		playerBoardData.HandCards.ForEach(cardId => {
			handTagsBank.AddTagsBasedOnCard(cardId);
		});
		
		InitTagsUI(handTagsBank, m_HandCardInfoContainer, m_HandTagCountText, m_TotalHandTagQuantityText);
	}
	
	/// <summary>
	/// Visits every ETagType value; types with zero count get no row but are still summed. The
	/// count text object is shown only when the total is 0.
	/// </summary>
	private  void InitTagsUI(TM_TagDataBank aTagBank, Transform aTagElementContainer, GameObject  aTagCountText, TextMeshProUGUI aTotalTagQuantityText)
	{
		int totalTags = 0;
		foreach (ETagType enumValue in System.Enum.GetValues(typeof(ETagType)))
		{
			int tagQuantity = aTagBank.GetTagQuantity(enumValue);

			if (tagQuantity > 0 && aTagElementContainer != null)
			{
				CardTagElementPrefab.PoolInstantiate(aTagElementContainer, false, item => item.Initialize(enumValue, tagQuantity, true));
			}

			totalTags += tagQuantity;
		}

		if (aTagCountText != null)
		{
			aTagCountText.SetActive(totalTags == 0);
		}

		if (aTotalTagQuantityText != null)
		{
			aTotalTagQuantityText.text = totalTags.ToString();
		}
	}

	/// <summary>
	/// Clears the selected state of the tray button that opened this popup, whichever way it was
	/// closed.
	/// </summary>
	protected void OnDisable()
	{
		MonoSingleton<GameManager>.Instance.Game.HUD.PlayerTray.DisableSelectedStateForTogglePopupButton(ScreenEnumValue);
	}

	public void OnCloseButtonClick()
	{
		HideScreen();
	}

	public override bool OnBackButtonClick()
	{
		HideScreen();

		return true;
	}

	/// <summary>
	/// Hides through the HUD screen manager, which the close and back buttons both use.
	/// </summary>
	public override void HideScreen()
	{
		MonoSingleton<GameManager>.Instance.Game.HUD.HUDScreenManager.HideScreen(this);
	}
}
