/*
 * Manages one player slot on the game creation screen, showing a human, AI, waiting or in-lobby
 * player and keeping the slot's visuals in step through ChangeState. Initialize must run first to
 * set the parent screen and the zero-based slot index. Players are created in the shared game info
 * under seat number index + 1. Offline slots are filled by CreateOfflinePlayer, online slots by
 * CreateOnlinePlayer and later UpdateUiPlayerInfo. ChangeData renumbers a slot after other slots
 * move, and OnRemovePlayer removes the player from the game info and asks the parent to drop this
 * slot.
 */
using System;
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
using static TorsaNix.Network.ScalableServer.GameWorkflow;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Utils;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;




public class GamePlayerUI : MonoBehaviour
{
	public int WwwId { get; private set; }
	public EGamePlayerState CurrentState { get; private set; }
	public Player Player { get; private set; }

	[Header("References")]
	[SerializeField] private Button RemoveButton;
	[SerializeField] private Image Avatar;
	[SerializeField] private TextMeshProUGUI PlayerName;
	[SerializeField] private Image ImgIcon;

	[Header("Colors")]
	[SerializeField] private Color HumanColor;
	[SerializeField] private Color AIEasyColor;
	[SerializeField] private Color AIMediumColor;
	[SerializeField] private Color AIHardColor;
	[SerializeField] private Color WaitingColor;

	[Header("Assets")]
	[SerializeField] private Sprite LoadingSprite;
	[SerializeField] private Sprite HumanSprite;
	[SerializeField] private Sprite AISprite;
	[SerializeField] private Sprite WaitingSprite;

	private bool m_IsAI;
	private int m_Index;
	private GameCreationScreen m_Parent;

	public void Initialize(GameCreationScreen aParent, int aIndex)
	{
		m_Parent = aParent;
		m_Index = aIndex;
		// On an info-only screen the slot can never be removed, so the button is hidden straight
		// away.
		if (m_Parent.IsGameInfo) RemoveButton.gameObject.SetActive(false);
	}

	public void CreateOfflinePlayer(bool aIsAI, int aAILevel)
	{
		var playerName = SetPlayerName(aIsAI, aAILevel);
		if (aIsAI)
		{
			// Player must be assigned before ChangeState runs, because the WithAI branch reads the
			// AI level through GetAIColor.
			Player = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.CreateAIPlayer(null, m_Index + 1, (EAILevel)aAILevel, Presence.absent, playerName) as TM_Player;
			ChangeState(EGamePlayerState.WithAI, 0, playerName);
		}
		else
		{
			Player = AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.CreatePlayer(null, m_Index + 1, EAgentType.Human, Presence.absent, playerName) as TM_Player;
			ChangeState(EGamePlayerState.WithHuman, Player.DowPlayer?.WWWId ?? 0, playerName);
			// Slot 0 never shows a remove button, and OnRemovePlayer also refuses index 0.
			if (m_Index == 0) RemoveButton.gameObject.SetActive(false);
		}
	}
	private string SetPlayerName(bool aIsAI, int aAILevel)
	{
		if (aIsAI)
		{
			var aiLevelText = "";
			switch ((EAILevel)aAILevel)
			{
				case EAILevel.Easy:
					aiLevelText = LocalizationInterface.GetLocalizedText("Menus/AIEasy");
					break;
				case EAILevel.Medium:
					aiLevelText = LocalizationInterface.GetLocalizedText("Menus/AIMedium");
					break;
				case EAILevel.Hard:
					aiLevelText = LocalizationInterface.GetLocalizedText("Menus/AIHard");
					break;
			}
			// Slot index 2 on Hard, for example, gives the turn-bar text formatted with 3, then a
			// line break, then the localized Hard label. An unmatched level leaves the second line
			// empty.
			return string.Format(LocalizationInterface.GetLocalizedText("GameMessage/PlayerTurnBar"), m_Index + 1) + "\n" + aiLevelText;
		}
		else
		{
			return string.Format(LocalizationInterface.GetLocalizedText("GameMessage/PlayerTurnBar"), m_Index + 1);
		}
	}

	public void CreateOnlinePlayer(com.zenmerix.Player aPlayer, bool aIsPrivate = false)
	{
		if (aPlayer != null)
		{
			// Only the connected player's own entry is shown in lobby with a name and avatar; any
			// other player shows as waiting. The WWWId is recorded in both cases.
			if (aPlayer.WWWId.Equals(AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId))
			{
				ChangeState(EGamePlayerState.InLobby, aPlayer.WWWId, aPlayer.Name, true);
			}
			else
			{
				ChangeState(EGamePlayerState.Waiting);
			}

			WwwId = aPlayer.WWWId;
		}
		else
		{
			ChangeState(EGamePlayerState.Waiting);
		}
	}

	public void UpdateUiPlayerInfo(com.zenmerix.Player aPlayer)
	{
		WwwId = aPlayer.WWWId;
		// The last argument marks the local player, so the You suffix can be added in online
		// games.
		ChangeState(EGamePlayerState.WithHuman, WwwId, aPlayer.Name, WwwId == AsmodeeManager.Instance.ServerConnectionHandler.Persistence.ConnectedPlayer.WWWId);
		CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(WwwId, Avatar);
	}

	public void SetWaiting()
	{
		ChangeState(EGamePlayerState.Waiting);
	}

	public void ChangeState(EGamePlayerState aState, int wwwid = 0, string aName = "", bool aIsMe = false)
	{
		switch (aState)
		{
			case EGamePlayerState.Waiting:
				// Waiting hides the remove button's game object; of the states here, none sets it
				// active again.
				RemoveButton.enabled = true;
				RemoveButton.gameObject.SetActive(false);
				ImgIcon.sprite = LoadingSprite;
				PlayerName.text = LocalizationInterface.GetLocalizedText("Menus/Waiting");
				Avatar.color = WaitingColor;
				PlayerName.color = WaitingColor;
				Avatar.sprite = WaitingSprite;
				break;
			case EGamePlayerState.WithAI:
				RemoveButton.enabled = true;
				ImgIcon.sprite = null;
				Avatar.sprite = AISprite;
				Avatar.color = GetAIColor();
				PlayerName.color = GetAIColor();
				PlayerName.text = aName;
				break;
			case EGamePlayerState.WithHuman:
				RemoveButton.enabled = true;
				ImgIcon.sprite = null;
				// An id of 0, as for a human without an online record, falls back to the generic
				// human sprite.
				if (wwwid > 0)
				{
					CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(wwwid, Avatar);
				}
				else
				{
					Avatar.sprite = HumanSprite;
				}

				PlayerName.text = aName;
				Avatar.color = HumanColor;
				PlayerName.color = HumanColor;
				// The You suffix is added only for the local player in online games.
				if (AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.IsOnline && aIsMe)
				{
					PlayerName.text += " " + LocalizationInterface.GetLocalizedText("Menus/You");
				}
				break;
			case EGamePlayerState.InLobby:
				RemoveButton.gameObject.SetActive(false);
				ImgIcon.sprite = null;
				CoreApplication.Instance.AvatarManager.LoadPlayerAvatar(wwwid, Avatar);
				PlayerName.text = aName;
				Avatar.color = HumanColor;
				PlayerName.color = HumanColor;
				if (AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.IsOnline && aIsMe)
				{
					PlayerName.text += " " + LocalizationInterface.GetLocalizedText("Menus/You");
				}
				break;
		}
		CurrentState = aState;
	}

	private Color GetAIColor()
	{
		// Casts Player to TM_Player and reads its AI agent's level. An unmatched level is logged
		// and the slot falls back to white.
		switch (((TM_Player)Player).AIAgent.AILevel)
		{
			case EAILevel.Easy:
				return AIEasyColor;
			case EAILevel.Medium:
				return AIMediumColor;
			case EAILevel.Hard:
				return AIHardColor;

			default:
				Debug.Log("Ai level not set properly");
				return Color.white;
		}
	}

	/// <summary>
	/// Moves the slot to a new index and renames the player to match, so an AI slot moved to index
	/// 1 becomes player 2 with its level line. Returns the AI level, or -1 for a non-AI agent,
	/// whose name then has no level line.
	/// </summary>
	public int ChangeData(int aIndex)
	{
		m_Index = aIndex;
		var aiLevel = -1;
		if (Player.Agent is AiAgent)
		{
			aiLevel = (int)((TM_AIAgent)Player.Agent).AILevel;
		}
		Player.ChangeName(SetPlayerName(Player.Agent is AiAgent, aiLevel));
		PlayerName.text = Player.Name;
		return aiLevel;
	}

	public bool IsHumanAgent()
	{
		return Player.Agent is HumanAgent;
	}

	public void OnRemovePlayer()
	{
		// Online, the local player cannot remove themselves, and slot 0 is never removable. The
		// game info is addressed by seat number index + 1, the same way players were created.
		if (AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.IsOnline && Player.IsMe()) return;
		if (m_Index == 0)
		{
			return;
		}

		AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.RemovePlayer(m_Index + 1);
		m_Parent.RemovePlayer(this);
	}
}
