/*
 * Owns the resume-games list, building ResumeGameScreenGameInfo rows from the server's started
 * games and from local saves. Rows are filtered between an online tab and a local tab, and the two
 * buttons' interactable flags double as the current-tab state. Start chooses the opening tab and
 * subscribes UpdateGameList to StartedGameListReceived, and OnDestroy removes that subscription.
 * Rows also call UpdateGameList after a forfeit.
 */
using System.Collections.Generic;
using TorsaNix.Foundation;
using TorsaNix.Network.ScalableServer;
using com.zenmerix.@async;
using LorvaTor;
using LorvaTor.EltaVio;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;

public class ResumeGamesScreen : BaseScreen
{
	[Header("Resume game elements")]
	public Transform GameInfoContainer;
	public GameObject GameInfoPrefab;
	public UnityEngine.UI.Button OnlineGameBtn;
	public UnityEngine.UI.Button LocalGameBtn;
	public TextMeshProUGUI m_TxtNoGame;
	public GameObject m_NotificationIcon;
	
	/// <summary>
	/// Holds every row, online and local; which tab a row belongs to is shown by its active state,
	/// not by membership in this list.
	/// </summary>
	List<ResumeGameScreenGameInfo> m_GameInfos = new List<ResumeGameScreenGameInfo>();
	/// <summary>
	/// Overwritten for each local save, so it refers only to the last local row created.
	/// </summary>
	private ResumeGameScreenGameInfo m_LocalGameInfo;
	// Use this for initialization
	void Start ()
	{
		m_NotificationIcon.SetActive(false);
		CommunityHubScreen.HideCommunityHub();

		UpdateGameList();

		// The online tab opens first only when authenticated, with at least one started online
		// game and no local saves; otherwise the local tab opens.
		if (MonoSingleton<AsmodeeManager>.Instance.IsAuthenticated
			&& MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GetStartedGamesList().Count > 0
		    && MonoSingleton<SaveGameManager>.Instance.GetLocalGames().Count == 0)
		{
			ShowOnlineGame();
		}
		else
		{
			ShowLocalGame();
		}

		MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.StartedGameListReceived += UpdateGameList;
	}

	private void OnDestroy ()
	{
		if (MonoSingleton<AsmodeeManager>.IsInstantiated)
		{
			MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.StartedGameListReceived -= UpdateGameList;
		}
		base.OnDestroy();
	}

	public void UpdateGameList()
	{
		List<StatusReport> startedGames = new List<StatusReport>(MonoSingleton<AsmodeeManager>.Instance.ServerConnectionHandler.GetStartedGamesList());

		// Remove old games
		for (int i = m_GameInfos.Count - 1; i >= 0; i--)
		{
			// The loop walks backward so RemoveAt does not shift entries still to be visited.
			// Every local row is destroyed here and recreated from the saves below, so local rows
			// never pile up. Online rows are dropped when the server no longer lists them or their
			// id is ignored.
			if (m_GameInfos[i].IsLocalGame ||
				!startedGames.Exists(s => { return s.GameId == m_GameInfos[i].StatusReport.GameId; }) || MonoSingleton<ApplicationManager>.Instance.Configuration.GameToIgnore.Contains(m_GameInfos[i].StatusReport.GameId))
			{
				Destroy(m_GameInfos[i].gameObject);
				m_GameInfos.RemoveAt(i);
			}
		}

		// Update old games
		bool isPlayerTurn = false;
		// Collects every server game id, including the currently loaded one skipped below, for
		// CleanGameToIgnore.
		List<long> validGame = new List<long>();
		foreach (StatusReport statusReport in startedGames)
		{
			if (ScalableServerHelper.IsTurnOfPlayer(statusReport, CoreApplication.Instance.OAuthGate.UserDetails.UserId))
			{
				isPlayerTurn = true;
			}

			validGame.Add (statusReport.GameId);

			// The online game already loaded gets no row update or creation, though it still
			// counts toward the turn notification.
			if (GameManager.Instance.Game != null
				&& GameManager.Instance.Game.GameInfo.IsOnline
				&& GameManager.Instance.Game.GameInfo.GameID == statusReport.GameId)
			{
				continue;
			}

			ResumeGameScreenGameInfo info = m_GameInfos.Find(g => g.StatusReport.GameId == statusReport.GameId);
			if (info != null)
			{
				info.Initialize(this, statusReport);
            }
			else
			{
				ResumeGameScreenGameInfo newInfo = Instantiate(GameInfoPrefab).GetComponent<ResumeGameScreenGameInfo>();
				newInfo.transform.SetParent(GameInfoContainer.transform, true);
				// Each new row goes just after the container's first child, so newer rows appear
				// above older ones.
				newInfo.transform.SetSiblingIndex(1);
				newInfo.transform.localScale = Vector3.one;
				var newInfoTransform = newInfo.GetComponent<RectTransform>();
				// Z is zeroed because SetParent keeps the world position, which can leave a depth
				// offset inside the layout.
				newInfoTransform.anchoredPosition3D = new Vector3(newInfoTransform.anchoredPosition3D.x, newInfoTransform.anchoredPosition3D.y, 0);
				newInfo.Initialize(this, statusReport);
				m_GameInfos.Add(newInfo);
				// LocalGameBtn is interactable only while the online tab is selected, so new
				// online rows appear only on that tab; local rows below use OnlineGameBtn the same
				// way.
				newInfo.gameObject.SetActive(LocalGameBtn.interactable);
			}
		}
		
		m_NotificationIcon.SetActive(isPlayerTurn);

		MonoSingleton<ApplicationManager>.Instance.CleanGameToIgnore(validGame);

		List<LocalGameSave> localGames = MonoSingleton<SaveGameManager>.Instance.GetLocalGames();
		if (localGames != null)
		{
			foreach (LocalGameSave localGame in localGames)
			{
				m_LocalGameInfo = Instantiate(GameInfoPrefab).GetComponent<ResumeGameScreenGameInfo>();
				m_LocalGameInfo.transform.SetParent(GameInfoContainer.transform, true);
				m_LocalGameInfo.transform.localScale = Vector3.one;
				m_LocalGameInfo.transform.SetSiblingIndex(1);

				var transform = m_LocalGameInfo.GetComponent<RectTransform>();
				transform.anchoredPosition3D = new Vector3(transform.anchoredPosition3D.x, transform.anchoredPosition3D.y, 0);
				m_LocalGameInfo.Initialize(this, localGame);
				m_GameInfos.Add(m_LocalGameInfo);
				m_LocalGameInfo.gameObject.SetActive(OnlineGameBtn.interactable);
			}
		}
		// After the rebuild, the no-game text shows when no row is active in the current tab.
		m_TxtNoGame.gameObject.SetActive(!m_GameInfos.Exists(g => g.gameObject.activeSelf));
	}

	/// <summary>
	/// Shows only local rows and disables the local button; UpdateGameList later reads that
	/// disabled state as the selected tab.
	/// </summary>
	public void ShowLocalGame()
	{
		int gameCount = 0;
		for (int i = 0; i < m_GameInfos.Count; i++)
		{
			m_GameInfos[i].gameObject.SetActive(m_GameInfos[i].IsLocalGame);
			if (m_GameInfos[i].IsLocalGame)
			{
				gameCount++;
			}
		}

		m_TxtNoGame.gameObject.SetActive(gameCount == 0);
		OnlineGameBtn.interactable = true;
		LocalGameBtn.interactable = false;
	}

	/// <summary>
	/// This mirrors ShowLocalGame for online rows, disabling the online button to mark this tab as
	/// selected.
	/// </summary>
	public void ShowOnlineGame()
	{
		int gameCount = 0;
		for (int i = 0; i < m_GameInfos.Count; i++)
		{
			m_GameInfos[i].gameObject.SetActive(!m_GameInfos[i].IsLocalGame);
			if (!m_GameInfos[i].IsLocalGame)
			{
				gameCount++;
			}
		}

		m_TxtNoGame.gameObject.SetActive(gameCount == 0);
		OnlineGameBtn.interactable = false;
		LocalGameBtn.interactable = true;
	}

	public void AddIgnoreGame(long aGameId)
	{
		MonoSingleton<ApplicationManager>.Instance.AddGameToIgnore(aGameId);
	}
}
