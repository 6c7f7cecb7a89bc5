/*
 * One lobby slot showing a player's name, or "[WAITING]" while the slot has no player or that
 * player has no connection player.
 */
using LorvaTor;
using LorvaTor.EltaVio;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using TorsaNix.Utils;

public class LobbyPlayerUI : MonoBehaviour
{
    public Image ProfileImg;
    public TextMeshProUGUI TxtName;
    
	private TM_Player m_Player;

	public TM_Player GetPlayer() { return m_Player; }
    
    void OnDestroy()
    {}

    public void Reset()
    {
		m_Player = null;
        UpdatePresence(null);
    }

	public void SetPlayer(TM_Player aPlayer)
    {
		m_Player = aPlayer;
        UpdatePresence(aPlayer != null ? aPlayer.DowPlayer : null);
	}

	public void PlayerJoinedLobby(TM_Player aPlayer)
    {
	}

    private void UpdatePresence(com.zenmerix.Player aDowPlayer)
    {

		bool isWaiting = true;
		if (m_Player == null || m_Player.DowPlayer == null)
        {
			isWaiting = false;
		}

		// Ignores a connection player that is not the slot's own, leaving the name unchanged.
		if (m_Player != null && aDowPlayer != m_Player.DowPlayer)
			return;

        TxtName.text =  isWaiting? aDowPlayer.Name : "[WAITING]";
    }
}
