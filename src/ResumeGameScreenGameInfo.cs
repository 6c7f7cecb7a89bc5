/*
 * Drives one row of the resume-games list. The row shows an online game from a StatusReport, an
 * online game from GameDetails, or a local save, depending on which Initialize overload the owning
 * ResumeGamesScreen calls. Each overload sets the header text, the action buttons, the variant
 * icons and the corporation and generation summary, and play is gated by the save-versioning
 * check. The click handlers branch on IsLocalGame, choosing either the local save path or server
 * calls keyed by StatusReport.GameId. Update rewrites the local player's clock text every frame
 * and leaves it empty while no StatusReport is set.
 */
using System.Linq;
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using com.zenmerix.@async;
using Google.Protobuf;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.Audio;
using LorvaTor.ScreenModule;
using TerraformingMarsProto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Localization = LorvaTor.Localization;

public class ResumeGameScreenGameInfo : MonoBehaviour
{
	public StatusReport StatusReport { get; private set; }

	/// <summary>
	/// Only the LocalGameSave overload of Initialize assigns m_LocalGameSave, so rows built from a
	/// StatusReport or GameDetails report false.
	/// </summary>
	public bool IsLocalGame
	{
		get
		{
			return m_LocalGameSave != null;
		}
	}
	
	[Header("Header")]
	public TextMeshProUGUI GameNameOnline;
	public TextMeshProUGUI GameNameLocal;
	public TextMeshProUGUI PlayerCountText;
	public TextMeshProUGUI ClockText;
	public GameObject Notification;
	public GameObject RankedIcon;
	
	[Header("Extensions icons")]
	public GameObject CorporateEraIcon;
	public GameObject DraftIcon;
	public GameObject TR63Icon;
	public GameObject PreludeIcon;
	public GameObject HellasIcon;
	public GameObject ElysiumIcon;
	
	[Header("Additionnal infos")]
	public Image CorporationImage;
	public GameObject GenerationContainer;
	public TextMeshProUGUI GenerationText;

	public GameDetails m_GameDetails;
	[SerializeField]
	private GameObject WaitingText;
	[SerializeField]
	private GameObject ForfeitButton;
	[SerializeField]
	private GameObject DeleteButton;
	[SerializeField]
	private GameObject PlayButton;
	[SerializeField]
	private GameObject NotAvailableButton;

	private LocalGameSave m_LocalGameSave;
	private ResumeGamesScreen m_ResumGameScreen;

	// Use this for initialization
	void Start ()
	{
	}

	void OnDestroy ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		UpdatePlayerClock();
	}

	public void Initialize(ResumeGamesScreen aResumeGameScreen, StatusReport aStatusReport)
	{
		StatusReport = aStatusReport;

		GameNameOnline.gameObject.SetActive(true);
		GameNameLocal.gameObject.SetActive(false);
		GameNameOnline.text = aStatusReport.Configuration.Name;
		PlayerCountText.text = aStatusReport.Configuration.MaxPlayers.ToString();

		m_ResumGameScreen = aResumeGameScreen;

		// The rules-engine version stored in the game configuration decides whether this client
		// may open the game; when it is false, the icons and summary below are cleared instead of
		// being parsed.
		bool isAllowedToPlayGame = MonoSingleton<SaveGameManager>.Instance.GameSaveVersioning.IsAllowedToPlayGameWithVersion(aStatusReport.Configuration.RulesEngineVersion);
		int localPlayerID = CoreApplication.Instance.OAuthGate.UserDetails.UserId;

		// Game master means the local user's in-game id equals the invitation's InvitedBy; with no
		// invitation it is false, so Delete can only appear for waiting games the local user
		// invited others to.
		bool isGameMaster = aStatusReport.Invitation != null ? aStatusReport.PlayerLocalId(localPlayerID) == aStatusReport.Invitation.InvitedBy : false;
		bool isWaiting = aStatusReport != null && aStatusReport.Status == GameStatus.WaitingInvitation;

		WaitingText.SetActive(isWaiting);
		ForfeitButton.SetActive(!isWaiting);
		PlayButton.SetActive(!isWaiting && isAllowedToPlayGame);
		// NotAvailable depends only on the version check, so it can show beside the waiting text,
		// while Play needs both a non-waiting game and an allowed version.
		NotAvailableButton.SetActive(!isAllowedToPlayGame);
		DeleteButton.SetActive(isWaiting && isGameMaster);
		
		bool isPlayerTurn = false;
		// The turn notification is lit only when the game can be resumed and the local player is
		// the active one.
		if (ScalableServerHelper.CanBeResumed(aStatusReport, localPlayerID))
		{
			isPlayerTurn = ScalableServerHelper.IsPlayerActive(aStatusReport, localPlayerID);
		}

		Notification.SetActive(isPlayerTurn);

		RankedIcon.SetActive(aStatusReport.Configuration.Rated);

		if (isAllowedToPlayGame)
		{
			InitializeVariantIcons(aStatusReport.Configuration);
			StateSummary protoStateSummary = new StateSummary();
			// SummaryData is parsed as a protobuf StateSummary only on the allowed branch.
			protoStateSummary.MergeFrom(aStatusReport.SummaryData);
			// PlayerLocalId maps the account user id to the player's in-game id, which
			// InitializeSummaryData uses as a 1-based index into the summary's players.
			int localPlayerId = aStatusReport.PlayerLocalId(localPlayerID);
			InitializeSummaryData(protoStateSummary, localPlayerId);
		}
		else
		{
			// The cast picks the GameConfiguration overload for a null argument, which would
			// otherwise be ambiguous between the two InitializeVariantIcons overloads.
			InitializeVariantIcons((GameConfiguration)null);
			InitializeSummaryData(null, 0);
		}

		UpdatePlayerClock();
	}

	/// <summary>
	/// This path has no summary data and no notification. It does not set StatusReport, so the
	/// clock stays empty.
	/// </summary>
	public void Initialize(ResumeGamesScreen aResumeGameScreen, GameDetails aGameDetails)
	{
		m_GameDetails = aGameDetails;

		GameNameOnline.gameObject.SetActive(false);
		GameNameLocal.gameObject.SetActive(true);
		GameNameLocal.text = m_GameDetails.Configuration.Name;
		PlayerCountText.text = m_GameDetails.Configuration.MaxPlayers.ToString();

		m_ResumGameScreen = aResumeGameScreen;

		bool isAllowedToPlayGame = MonoSingleton<SaveGameManager>.Instance.GameSaveVersioning.IsAllowedToPlayGameWithVersion(aGameDetails.Configuration.RulesEngineVersion);

		WaitingText.SetActive(false);
		ForfeitButton.SetActive(true);
		PlayButton.SetActive(isAllowedToPlayGame);
		NotAvailableButton.SetActive(!isAllowedToPlayGame);
		DeleteButton.SetActive(false);
		Notification.SetActive(false);
		RankedIcon.SetActive(aGameDetails.Configuration.Rated);

		// The conditional is typed GameConfiguration, so an incompatible game hides every variant
		// icon through the same overload.
		InitializeVariantIcons(isAllowedToPlayGame ? aGameDetails.Configuration : null);
		InitializeSummaryData(null, 0);
		UpdatePlayerClock();
	}

	public void Initialize(ResumeGamesScreen aResumeGameScreen, LocalGameSave aSaveGame)
	{
		m_LocalGameSave = aSaveGame;

		GameNameOnline.gameObject.SetActive(false);
		GameNameLocal.gameObject.SetActive(true);
		// Solo saves get a localized solo title; other saves get an opponent list built by
		// LocalMultiplayerGameName.
		GameNameLocal.text = m_LocalGameSave.GameVariant == EGameVariant.SoloMode ? Localization.LocalizationInterface.GetLocalizedText("Menus/Solo") : LocalMultiplayerGameName();
		PlayerCountText.text = m_LocalGameSave.Players.Count.ToString();

		m_ResumGameScreen = aResumeGameScreen;

		// A local save is playable only if its save version passes the check and it still holds a
		// GameStateBase.
		bool isAllowedToPlayGame = MonoSingleton<SaveGameManager>.Instance.GameSaveVersioning.IsAllowedToPlayGameWithVersion(aSaveGame.SaveVersion) && aSaveGame.GameStateBase != null;

		WaitingText.SetActive(false);
		ForfeitButton.SetActive(true);
		PlayButton.SetActive(isAllowedToPlayGame);
		NotAvailableButton.SetActive(!isAllowedToPlayGame);
		DeleteButton.SetActive(false);
		Notification.SetActive(false);
		RankedIcon.SetActive(false);

		// Here the conditional is typed LocalGameSave, so the local overload runs; that overload
		// is also the only one able to show the TR63 icon.
		InitializeVariantIcons(isAllowedToPlayGame ? aSaveGame : null);

		// The first human in Players supplies the id. With no human it stays 0, which makes
		// InitializeSummaryData use -1 as the corporation value. The summary is passed even when
		// the save cannot be played.
		int localPlayerID = 0;
		foreach (LocalGameSavePlayerInfo player in aSaveGame.Players)
		{
			if (player.AgentType == EAgentType.Human)
			{
				localPlayerID = player.PlayerLocalID;
				break;
			}
		}
		InitializeSummaryData(aSaveGame.StateSummary, localPlayerID);

		UpdatePlayerClock();
	}

	/// <summary>
	/// The configuration is decoded in two steps: Data becomes GameConfigurationData, whose
	/// GameInfoData is then decoded into TM_GameInfoData. On this path the TR63 icon is always
	/// hidden.
	/// </summary>
	private void InitializeVariantIcons(GameConfiguration configuration)
	{
		bool HasPreludeGameplayContents = false;
		bool IsHellasBoard = false;
		bool IsElysiumBoard = false;
		bool HasCorporateEraVariant = false;
		bool HasDraftVariant = false;

		if (configuration != null)
		{
			GameConfigurationData gameConfiguration = ByteConverter.ByteArrayToObject<GameConfigurationData>(configuration.Data.ToByteArray());
			TM_GameInfo.TM_GameInfoData gameInfo = ByteConverter.ByteArrayToObject<TM_GameInfo.TM_GameInfoData>(gameConfiguration.GameInfoData);

			HasPreludeGameplayContents = gameInfo.HasPreludeGameplayContent;
			IsHellasBoard = gameInfo.BoardType == (int)EBoardType.Hellas;
			IsElysiumBoard = gameInfo.BoardType == (int)EBoardType.Elysium;
			HasCorporateEraVariant = gameInfo.HasCorporateEraVariant;
			HasDraftVariant = gameInfo.HasDraftVariant;
		}

		PreludeIcon.SetActive(HasPreludeGameplayContents);
		HellasIcon.SetActive(IsHellasBoard);
		ElysiumIcon.SetActive(IsElysiumBoard);
		CorporateEraIcon.SetActive(HasCorporateEraVariant);
		DraftIcon.SetActive(HasDraftVariant);
		TR63Icon.SetActive(false);
	}

	/// <summary>
	/// Derives every icon flag from the save itself, and a null save turns all six icons off.
	/// </summary>
	private void InitializeVariantIcons(LocalGameSave localGameSave)
	{
		bool HasPreludeGameplayContents = false;
		bool IsHellasBoard = false;
		bool IsElysiumBoard = false;
		bool HasCorporateEraVariant = false;
		bool HasDraftVariant = false;
		bool HasTR63Variant = false;

		if (localGameSave != null)
		{
			// Because && binds tighter than ||, each null check guards only its own Contains call.
			// Prelude shows if the prelude phase is used or Prelude appears in either extension
			// card list.
			HasPreludeGameplayContents = localGameSave.UsePreludePhase || (
				localGameSave.ExtensionActionCards != null && localGameSave.ExtensionActionCards.Contains(EGameExtension.Prelude) ||
				localGameSave.ExtensionCorporationCards != null && localGameSave.ExtensionCorporationCards.Contains(EGameExtension.Prelude));
			IsHellasBoard = localGameSave.BoardType == EBoardType.Hellas;
			IsElysiumBoard = localGameSave.BoardType == EBoardType.Elysium;
			HasCorporateEraVariant = localGameSave.GameVariant == EGameVariant.CorporateEra;
			// Draft is inferred from the state machine id rather than a stored flag.
			HasDraftVariant = EStateMachineHelper.IsDraftVariantGame(localGameSave.StateMachineID);
			HasTR63Variant = localGameSave.UseTR63;
		}

		PreludeIcon.SetActive(HasPreludeGameplayContents);
		HellasIcon.SetActive(IsHellasBoard);
		ElysiumIcon.SetActive(IsElysiumBoard);
		CorporateEraIcon.SetActive(HasCorporateEraVariant);
		DraftIcon.SetActive(HasDraftVariant);
		TR63Icon.SetActive(HasTR63Variant);
	}

	/// <summary>
	/// The id is treated as 1-based: id 1 reads Players[0], while 0 or anything above Players.Count
	/// yields -1 cast to ECorporationType. A None corporation hides the image; any other value is
	/// looked up for its player-tab icon. The generation text is always written but only shown for
	/// Generation &gt; 0.
	/// </summary>
	private void InitializeSummaryData(StateSummary stateSummary, int playerLocalId)
	{
		if (stateSummary != null)
		{
			ECorporationType corporationType = (ECorporationType)(playerLocalId <= stateSummary.Players.Count && playerLocalId > 0 ? stateSummary.Players[playerLocalId - 1].Coporation : -1);
			if (corporationType == ECorporationType.None)
			{
				CorporationImage.gameObject.SetActive(false);
			}
			else
			{
				TM_CorporationDataInfo cInfo = MonoSingleton<GameManager>.Instance.DataSet.CorporationDataSet.GetDataInfoByCorporationType(corporationType);
				CorporationImage.gameObject.SetActive(true);
				CorporationImage.sprite = cInfo.PlayerTabIcon;
			}

			GenerationContainer.SetActive(stateSummary.Generation > 0);
			GenerationText.text = stateSummary.Generation.ToString();
		}
		else
		{
			CorporationImage.gameObject.SetActive(false);
			GenerationContainer.SetActive(false);
		}
	}

	private void UpdatePlayerClock()
	{
		// Clearing first leaves the text empty when there is no StatusReport or no clock entry
		// matches the local player.
		ClockText.text = "";
		if (StatusReport == null)
		{
			return;
		}

		int localPlayerID = CoreApplication.Instance.OAuthGate.UserDetails.UserId;
		// The clock entries are keyed by the in-game id, not the account id held in localPlayerID,
		// and the first match wins.
		int localPlayerId = StatusReport.PlayerLocalId(localPlayerID);
		foreach(StatusReport.Types.PlayerClock clock in StatusReport.Clock)
		{
			if (clock.PlayerId == localPlayerId)
			{
				ClockText.text = Player.GetClockString(clock.Clock, LorvaTor.NordadexModule.EClockStringType.DayHourMinSecHighest);
				break;
			}
		}
	}

	private string LocalMultiplayerGameName()
	{
		// One human is subtracted as the local player. For example, 2 humans and 1 AI give "VS "
		// followed by the localized Human label with (1), a comma, and the AI label with (1). A
		// lone human with no AI leaves just "VS ".
		string gameName = "VS ";
		int playerHuman = m_LocalGameSave.Players.Count(p => p.AgentType == EAgentType.Human) - 1;
		int playerAI = m_LocalGameSave.Players.Count(p => p.AgentType == EAgentType.AI);

		if (playerHuman > 0)
		{
			gameName += Localization.LocalizationInterface.GetLocalizedText("Menus/Human") + " (" + playerHuman + ")";
			if (playerAI > 0) gameName += ", ";
		}
		if (playerAI > 0)
		{
			gameName += Localization.LocalizationInterface.GetLocalizedText("Menus/AI") + " (" + playerAI + ")";
		}

		return gameName;
	}

	public void CreateLocalGame()
	{
		// Reset acts on the previous GameInfo before it is replaced by one built from the save and
		// flagged as a resume. The resume screen is hidden right after the scene load is
		// requested, with no completion callback.
		AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.Reset();
		AsmodeeManager.Instance.ServerConnectionHandler.GameInfo = new TM_GameInfo(m_LocalGameSave);
		AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.LaunchMethod = ELaunchMethod.resume;
		MonoSingleton<GameManager>.Instance.LoadGamescene(null);
		MonoSingleton<ScreenManager>.Instance.HideScreen(EScreen.ResumeGamesScreen);
	}

	private void OnGameStarted(GameConfigurationData aGameConfiguration)
	{
		// Unsubscribing first keeps later start events from running this handler again for this
		// row.
		AsmodeeManager.Instance.ServerConnectionHandler.GameStartEvent -= OnGameStarted;

		// Used for amplitude match_start event
		AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.LaunchMethod = ELaunchMethod.resume;

		// The lobby stop event is logged only for online games; the table start event is logged
		// either way.
		if (AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.IsOnline)
		{
			MonoSingleton<TM_AmplitudeManager>.Instance.LogLobbyStopEvent("match_start");
		}

		MonoSingleton<TM_AmplitudeManager>.Instance.LogTableStartEvent();

		// After the scene loads, the background and resume screens are hidden here only for
		// offline games.
		MonoSingleton<GameManager>.Instance.LoadGamescene(() => 
		{
			if (!AsmodeeManager.Instance.ServerConnectionHandler.GameInfo.IsOnline)
			{
				MonoSingleton<ScreenManager>.Instance.HideScreen(EScreen.BackgroundScreen);
				MonoSingleton<ScreenManager>.Instance.HideScreen(EScreen.ResumeGamesScreen);
			}
		});
	}

	/// <summary>
	/// There are three routes: local saves start directly, private games still waiting for
	/// invitations join their lobby, and other online games subscribe to GameStartEvent before
	/// calling JoinGame so the start event reaches OnGameStarted. The confirm sound plays on every
	/// route.
	/// </summary>
	public void OnPlayGameTriggered()
	{
		if (IsLocalGame)
		{
			CreateLocalGame();
		}
		else
		{
			if (StatusReport.Configuration.Private && StatusReport.Status == GameStatus.WaitingInvitation)
			{
				AsmodeeManager.Instance.ServerConnectionHandler.JoinPrivateLobby(StatusReport.GameId);
			}
			else
			{
				AsmodeeManager.Instance.ServerConnectionHandler.GameStartEvent += OnGameStarted;
				AsmodeeManager.Instance.ServerConnectionHandler.JoinGame(StatusReport.GameId);
			}
		}
		
		AudioInterface.PlaySound("SFX_MENU_CONFIRM");
	}

	public void OnNotAvailableGameTriggered()
	{
		GenericPopup.Show(EGenericPopupPreset.YesOnly
		   , Localization.LocalizationInterface.GetLocalizedText("ErrorMsg/Error")
		   , Localization.LocalizationInterface.GetLocalizedText("ErrorMsg/IncompatibleGame")
		   , new GenericPopupInfo());
	}

	public void OnForfeitGameTriggered()
	{
		GenericPopupInfo info = new GenericPopupInfo();
		// Nothing happens until the player confirms. Local saves are removed, while online games
		// are forfeited on the server and their id is marked ignored, because UpdateGameList drops
		// rows whose id is in the application's GameToIgnore. The list refresh then runs in both
		// cases.
		info.YesButtonCallback = () =>
		   {
			   if (IsLocalGame)
			   {
				   MonoSingleton<SaveGameManager>.Instance.RemoveLocalGame(m_LocalGameSave);
			   }
			   else
			   {
				   AsmodeeManager.Instance.ServerConnectionHandler.ForfeitGame(StatusReport.GameId);
				   m_ResumGameScreen.AddIgnoreGame(StatusReport.GameId);
			   }
			   m_ResumGameScreen.UpdateGameList();
		   };

		AudioInterface.PlaySound("SFX_MENU_CONFIRM");
		GenericPopup.Show(EGenericPopupPreset.YesNo, Localization.LocalizationInterface.GetLocalizedText("Popup/ForfeitGameConfirm"), info);
	}

	public void OnGameInfoClick()
	{
		MonoSingleton<ScreenManager>.Instance.HideScreen(m_ResumGameScreen, true);
		// The panel mode and online flag follow IsLocalGame, and both StatusReport and
		// m_LocalGameSave are passed, whichever one this row set.
		GameCreationData data = new GameCreationData(IsLocalGame ? ECreationPanel.GameInfoLocal : ECreationPanel.GameInfoOnline
													, !IsLocalGame
													, false
													, null
													, StatusReport
													, m_LocalGameSave);
		MonoSingleton<ScreenManager>.Instance.ShowScreen(IsLocalGame ? EScreen.GameCreationScreenLocal : EScreen.GameCreationScreenOnline, "", data);
		AudioInterface.PlaySound("SFX_MENU_CONFIRM");
	}
}
