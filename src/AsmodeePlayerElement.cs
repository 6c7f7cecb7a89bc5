/*
 * A list row for one player that refreshes itself every frame from the player object given to
 * SetInfo. It shows the name, a presence colour and the avatar, so it tracks changes without any
 * events. SetInfo must run before the first Update, because Update reads m_Player.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using LorvaTor;
using LorvaTor.EltaVio;

using static TorsaNix.Network.ScalableServer.GameWorkflow;

using Player = LorvaTor.EltaVio.Player;

public class AsmodeePlayerElement : GenericListElement
{
	public Text TextField;
	public Image AvatarImage;
	private Player m_Player;

	public void SetInfo(object aInstance, string aMethod, object[] aParams, Player aPlayer)
	{
		SetInfo(aInstance, aMethod, aParams);
		m_Player = aPlayer;
	}

	public override void SetSelected(bool aSelected)
	{
		TextField.color = aSelected ? Color.yellow : Color.black;
		base.SetSelected(aSelected);
	}

	private void Update() {
		// Stops the per-frame refresh once the text field has been destroyed.
		if (TextField.IsDestroyed())
		{
			return;
		}
		if (m_Player.DowPlayer != null)
		{
			TextField.text = m_Player.DowPlayer.Name;
		}
		
		// Presence values not listed here leave the previous colour in place.
		switch (m_Player.Presence)
		{
			case Presence.inGame:
				TextField.color = Color.blue;
				break;
			case Presence.present:
				TextField.color = Color.green;
				break;
			case Presence.absent:
				TextField.color = Color.red;
				break;
		}

		// With no DowPlayer, the avatar image shows the default avatar.
		if (m_Player.DowPlayer != null)
		{
			TorsaNix.Foundation.CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(m_Player.DowPlayer.WWWId, AvatarImage);
		}
		else
		{
			AvatarImage.sprite = TorsaNix.Foundation.CoreApplication.Instance.AvatarManager.defaultAvatar;
		}
	}
}
