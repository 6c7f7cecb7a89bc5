using System.Collections.Generic;
using TorsaNix.Foundation;
using LorvaTor.EltaVio;
using TMPro;
using UnityEngine;

public class CommunityHubChat : MonoBehaviour
{
    public TextMeshProUGUI OnlinePlayerCountText;
	[Header("Prefabs")]
	public ChatController ChatControllerPrefab;

    [Header("Containers")]
	public Transform ChatContainer;

    private List<Player> m_CurrentPlayers;

    private ChatController m_ChatController;

    private void OnEnable()
    {
	    // A new ChatController is created on every enable and destroyed again on disable.
	    ChatController chatController = GameObject.Instantiate<ChatController>(ChatControllerPrefab, ChatContainer);
	    m_ChatController = chatController;
	    chatController.Initialize(0);
	    // Refresh now, because the count would otherwise stay stale until the next lobby list
	    // arrives.
	    UpdateChatPresence();
        AsmodeeManager.Instance.ServerConnectionHandler.PlayerInLobbyListReceived += UpdateChatPresence;
    }

    private void OnDisable()
    {
        if (m_ChatController != null)
        {
            Destroy(m_ChatController.gameObject);
            m_ChatController = null;
        }
        if (AsmodeeManager.IsInstantiated)//I hate you Unity, you never destroy things in order as a result, AsmodeeManager instance may be null here
        {
            AsmodeeManager.Instance.ServerConnectionHandler.PlayerInLobbyListReceived -= UpdateChatPresence;
        }
    }

    void UpdateChatPresence()
    {
        // Event callbacks may arrive off the main thread; the UI text is only written on the main
        // thread.
        if (!CoreApplication.IsMainThreadWithInstance)
            return;

        m_CurrentPlayers = new List<Player>(AsmodeeManager.Instance.ServerConnectionHandler.LobbyPlayerList);
        OnlinePlayerCountText.text = m_CurrentPlayers.Count.ToString();
    }
}
