/*
 * Lobby view that builds one slot per player of the configured game and updates slots as players
 * join and leave. Awake subscribes to join, leave and game-start events and, if a configuration
 * already exists, either hides the screen when the game has started or builds the slots; the
 * game-start event does the same later. OnDestroy removes the subscriptions while the manager
 * still exists. Join and leave events are ignored until the slots exist.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using TorsaNix.Utils;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;

public class LobbyScreen : BaseScreen
{
    public int OnInviteGameDetailsReceived { 
        get; 
        private set; 
    }

    public TextMeshProUGUI Txt_Title;

    public RectTransform PlayerLobbyContainer;

    public LobbyPlayerUI LobbyPlayerPrefab;

    [SerializeField]
    private CanvasGroup CanvasGroup;

    private List<LobbyPlayerUI> m_PlayerSlots;

    void Awake()
    {
        base.Awake();

        AsmodeeManager.Instance.ServerConnectionHandler.PlayerJoined += OnPlayerJoined;
        AsmodeeManager.Instance.ServerConnectionHandler.PlayerLeaved += OnPlayerLeaved;
        AsmodeeManager.Instance.ServerConnectionHandler.GameStartEvent += OnGameStarted;

        if (AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GameConfiguration != null)
        {
            if (AsmodeeManager.Instance.ServerConnectionHandler.IsInGameStarted)
            {
                ScreenManager.Instance.HideScreen(this);
            }
            else
            {
                SetupLobby();
            }
        }
    }

    void OnDestroy()
    {

        AsmoLogger.Info("UI", "Lobby Screen Destroyed");
        if (AsmodeeManager.IsInstantiated)
        {
            AsmodeeManager.Instance.ServerConnectionHandler.PlayerJoined -= OnPlayerJoined;
            AsmodeeManager.Instance.ServerConnectionHandler.PlayerLeaved -= OnPlayerLeaved;
            AsmodeeManager.Instance.ServerConnectionHandler.GameStartEvent -= OnGameStarted;
        }

        base.OnDestroy();
    }

    private void SetupLobby()
    {
        Txt_Title.text = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GameConfiguration.Name;

		m_PlayerSlots = new List<LobbyPlayerUI>();
        // Local ids run from 1 to the player count, so slots are created in local id order.
        for (int i = 1; i <= AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GetPlayerCount(); i++)
        {
            m_PlayerSlots.Add(CreatePlayerSlot(AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GetPlayerWithLocalId(i)));
		}
	}

	private LobbyPlayerUI CreatePlayerSlot(TM_Player aPlayer)
    {
		LobbyPlayerUI NewSlot = Instantiate(LobbyPlayerPrefab, PlayerLobbyContainer);
		NewSlot.SetPlayer(aPlayer);
		return NewSlot;
	}

	private LobbyPlayerUI GetPlayerSlot(int aPlayerId)
    {
		for (int i = 0; i < m_PlayerSlots.Count; ++i)
        {
			// Returns the first slot that is empty or whose player has the given Id, so an empty
			// slot found before the matching one wins.
			if (m_PlayerSlots[i].GetPlayer() == null || (m_PlayerSlots[i].GetPlayer().DowPlayer != null && m_PlayerSlots[i].GetPlayer().DowPlayer.Id == aPlayerId))
            {
				return m_PlayerSlots[i];
			}
		}
		return null;
	}

	private void OnPlayerJoined(com.zenmerix.Player aDowPlayer)
    {
        AsmoLogger.Info("Lobby", "Player Joined Lobby : " + aDowPlayer.Name);
        if (m_PlayerSlots == null) return;
		LobbyPlayerUI NewSlot = GetPlayerSlot(aDowPlayer.Id);
        // Looks the lobby player up by WWWId, while the slot was chosen by Id.
        TM_Player p = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.GetPlayerWithWwwId(aDowPlayer.WWWId) as TM_Player;
        NewSlot.SetPlayer(p);
	}

	private void OnPlayerLeaved(com.zenmerix.Player aDowPlayer)
    {
        if (m_PlayerSlots == null) return;
        for (int i = 0; i < m_PlayerSlots.Count; ++i)
        {
			// Matches by reference to the connection player object; when nothing matches, every
			// slot is left as it was and an error is logged.
			if (m_PlayerSlots[i].GetPlayer() != null && m_PlayerSlots[i].GetPlayer().DowPlayer == aDowPlayer)
            {
				m_PlayerSlots[i].SetPlayer(null);
				return;
			}
		}
		Debug.LogError("The player " + aDowPlayer.Name + " was not part of the current lobby players.");
	}

	private void OnGameStarted(GameConfigurationData aConfig)
    {
        AsmoLogger.Info("UI", "Lobby screen received game started event, with first player being: " + aConfig.FirstPlayer);
		if (AsmodeeManager.Instance.ServerConnectionHandler.IsInGameStarted)
        {
			ScreenManager.Instance.HideScreen(this);
		}
        else
        {
			SetupLobby();
		}
	}

    public override bool OnBackButtonClick()
    {
        // Leaves the game on the server before hiding the screen, then returns true.
        AsmodeeManager.Instance.ServerConnectionHandler.LeaveGame(true);
        ScreenManager.Instance.HideScreen(this);
        return true;
	}
}
