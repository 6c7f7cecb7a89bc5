/*
 * Shows one candidate player in the game creation screen's friend list. Init stores the player and
 * parent screen, fills in the name and loads an avatar. The click handler then passes the player's
 * online record back to that screen to be added.
 */
using com.zenmerix.@async;
using LorvaTor;
using RentaBex.WelviNor.Plugin.Manager.Persistence;
using LorvaTor.EltaVio;
using LorvaTor.Audio;
using LorvaTor.Localization;
using UnityEngine;
using UnityEngine.Networking;
using TorsaNix.Analytics;
using TorsaNix.Network;
using TorsaNix.Utils.Extensions;
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Utils;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;




public class AddFriendItem : MonoBehaviour
{
	public Player GetPlayer => m_Player;

    [SerializeField]
    private Image Avatar;
    [SerializeField]
    private TextMeshProUGUI m_NameText;

    private GameCreationScreen m_Parent;
    private Player m_Player;

	public void Init(GameCreationScreen aGameCreationScreen, Player aPlayer)
	{
		m_Player = aPlayer;
		m_NameText.text = m_Player.Name;
		m_Parent = aGameCreationScreen;

		// Players without an online record have no WWWId to load an avatar by, so the avatar
		// manager's default sprite is shown instead.
		if (m_Player.DowPlayer != null)
		{
			CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(m_Player.DowPlayer.WWWId, Avatar);
		}
		else
		{
			Avatar.sprite = CoreApplication.Instance.AvatarManager.defaultAvatar;
		}
	}

	/// <summary>
	/// Relies on Init having set m_Parent and m_Player beforehand.
	/// </summary>
	public void OnAddFriendClick()
	{
		m_Parent.AddOnlinePlayer(m_Player.DowPlayer);
	}
}
