/*
 * Feeds a shared table view with filtered player lists, one module per source. Each module
 * registers with the PlayersListsContentController on its own GameObject when enabled and
 * unregisters when disabled. Show makes the module the table's data source and listens for cell
 * selection; Hide stops listening. Subclasses supply the raw list through UpdatePlayers, which
 * hands it to DidUpdatePlayers. That method filters by name text and optional game ownership,
 * reloads the table, and refreshes or hides the player overlay. The search module fetches its
 * players from a REST endpoint after a typing pause instead of reading a local list.
 */
#region Using

using TorsaNix.Foundation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.zenmerix;
using UnityEngine;
using TorsaNix.Network;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Network.RestApi;
using TorsaNix.Utils;

#endregion

namespace TorsaNix.UserInterface
{
	public abstract class PlayerListModule : MonoBehaviour, IDisposable, ITableViewDataSource
	{
		/// <summary>
		/// _rawPlayers keeps the last full list; _filteredPlayers is what the table shows, so cell
		/// indexes index into it.
		/// </summary>
		protected List<Player>									_rawPlayers			= new List<Player>();
		protected List<Player>									_filteredPlayers	= new List<Player>();

		protected const string									_kModuleName		= "PlayerListModule";

		[SerializeField]private CommunityHubSkin.TabIcons		      _tabIcons;
		[SerializeField]private string							      _titleLocalizationKey;
		[SerializeField]private Color							        _titleColor;

		[Space]
		[SerializeField]protected GameObject					      _cellPrefab;
		[SerializeField]protected PlayerOverlayManager			  _playerOverlayManager;

		[Space]
		[SerializeField]private bool							        _useGameOwnershipFilter				= false;
		[SerializeField]private string							      _inputFieldPlaceholderLocalziationKey;
		
		protected bool											          _isShown			= false;
		protected PlayersListsContentController					_controller;
		private IPlayerListPicker								      _playerListPicker;
		/// <summary>
		/// Null or empty text means no name filter is applied.
		/// </summary>
		protected string										            _searchOrFilterText	= null;
		protected bool											            _shouldFilterGameOwners	= false;

		#region Module Config

		public abstract string ModuleName
		{
			get;
		}

		public abstract void UpdatePlayers();

		public bool UseGameOwnershipField
		{
			get
			{
				return _useGameOwnershipFilter;
			}
		}

		public string InputFieldPlaceholderLocalziationKey
		{
			get
			{
				return _inputFieldPlaceholderLocalziationKey;
			}
		}

		public CommunityHubSkin.TabIcons TabIcons
		{
			get
			{
				return _tabIcons;
			}
		}

		public string TitleLocalizationKey
		{
			get
			{
				return _titleLocalizationKey;
			}
		}

		public Color TitleColor
		{
			get
			{
				return _titleColor;
			}
		}

		public virtual string ModuleInfo
		{
			get
			{
				return string.Empty;
			}
		}

		public PlayerOverlayManager PlayerOverlayManager
		{
			get
			{
				return _playerOverlayManager;
			}
		}

		public IPlayerListPicker PlayerListPicker
		{
			get
			{
				return _playerListPicker;
			}
			// Moves the SelectedPlayersUpdated subscription from the old picker to the new one, so
			// only the current picker triggers UpdatePlayers; assigning null just unsubscribes.
			set
			{
				if (_playerListPicker != null)
				{
					_playerListPicker.SelectedPlayersUpdated -= UpdatePlayers;
				}

				_playerListPicker = value;

				if (_playerListPicker != null)
				{
					_playerListPicker.SelectedPlayersUpdated += UpdatePlayers;
				}
			}
		}

		#endregion

		/// <summary>
		/// Stores the filter state, then re-runs UpdatePlayers so the subclass source is refiltered
		/// with it.
		/// </summary>
		public virtual void SearchOrFilter(string searchOrFilterText, bool shouldFilterGameOwners)
		{
			_searchOrFilterText = searchOrFilterText;
			_shouldFilterGameOwners = shouldFilterGameOwners;
			UpdatePlayers();
		}

		#region MonoBehaviour implementation

		private void OnEnable()
		{
			_controller = GetComponent<PlayersListsContentController>();

			if (_controller == null)
			{
				GalterixLogger.Warning(_kModuleName, () => GetType() + " module did not found PlayersListsContentController");
				return;
			}

			_controller.AddModule(this);
		}

		private void OnDisable()
		{
			// While the application is quitting, nothing is hidden or unregistered.
			if (CoreApplication.IsQuitting)
			{
				return;
			}

			Hide();

			if (_controller != null)
			{
				_controller.RemoveModule(this);
			}
		}

		#endregion

		#region IDisposable implementation

		/// <summary>
		/// Only hides the module; it stays registered with the controller.
		/// </summary>
		public void Dispose()
		{
			if (_isShown == true)
			{
				Hide();
			}
		}

		#endregion

		#region Show / Hide

		public virtual void Show()
		{
			// Guard keeps repeated Show calls from adding OnCellSelected to the table more than
			// once.
			if (_isShown == true)
			{
				return;
			}
			
			_isShown = true;

			_controller.TableView.DataSource = this;
			_controller.TableView.OnCellSelected += OnCellSelected;

			UpdatePlayers();
		}

		/// <summary>
		/// The table's DataSource is not reset here; it keeps pointing at this module until another
		/// module's Show replaces it.
		/// </summary>
		public virtual void Hide()
		{
			if (CoreApplication.IsQuitting || _isShown == false)
			{
				return;
			}
			
			_controller.TableView.OnCellSelected -= OnCellSelected;

			_isShown = false;
		}

		#endregion

		#region ITableViewDataSource implementation

		public int GetNumberOfCellsInTableView(TableView tableView)
		{
			return _filteredPlayers.Count;
		}

		public float GetHeightForCellIndexInTableView(TableView tableView, int index)
		{
			var player = _filteredPlayers[index];

			// Height comes from the prefab's cell component, not an instantiated cell, measured
			// from the player's name at the table's content width.
			return _cellPrefab.GetComponent<PlayerListModuleCell>().ComputePreferredHeight(player.Name, tableView.ContentWidth);
		}

		public TableViewCell GetCellForIndexInTableView(TableView tableView, int index)
		{
			// A cell with the prefab's reuse identifier is reused when the table has one;
			// otherwise the prefab is instantiated.
			var reuseIdentifier = _cellPrefab.GetComponent<TableViewCell>().ReuseIdentifier;
			var cell = tableView.GetReusableCell(reuseIdentifier) as PlayerListModuleCell;

			if (cell == null)
			{
				cell = Instantiate(_cellPrefab).GetComponent<PlayerListModuleCell>();
			}

			var player = _filteredPlayers[index];

			Action<Player> selectPlayerAction = null;

			// The select action is given only when a picker exists, allows this player and does
			// not already hold it; otherwise the cell receives null.
			if (_playerListPicker != null
				&& _playerListPicker.CanSelectPlayer(player)
				&& !_playerListPicker.IsPlayerInSelection(player))
			{
				selectPlayerAction = (pickedPlayer) =>
				{
					_playerListPicker.AddPlayerToSelection(pickedPlayer);
				};
			}

			cell.SetData(player, _controller.GetLinkWithPlayer(player), selectPlayerAction);

			return cell;
		}

		/// <summary>
		/// The index refers to the filtered list, matching the row count reported above.
		/// </summary>
		private void OnCellSelected(int index)
		{
			var player = _filteredPlayers[index];

			CoreApplication.Instance.NotificationCenter.PostNotification(new PlayerOverlayShowPlayerNotification(player));
		}

		#endregion

		/// <summary>
		/// For example, with filter text "ab", a player named "Abby" passes case-insensitively and
		/// "Bob" does not. If the player shown in the overlay, matched by WWWId, survives the
		/// filter, the overlay is re-posted with the new data; otherwise, including when no overlay
		/// player is set, the overlay is hidden.
		/// </summary>
		protected void DidUpdatePlayers(IList<Player> rawPlayers)
		{
			_rawPlayers.Clear();
			_rawPlayers.AddRange(rawPlayers);
			
			_filteredPlayers.Clear();
			
			var currentOverlayPlayer = _controller.PlayerOverlayManager.Player;
			
			Player currentOverlayNewPlayerData = null;
			
			foreach (var rawPlayer in rawPlayers)
			{
				if (string.IsNullOrEmpty(_searchOrFilterText) == true || rawPlayer.Name.IndexOf(_searchOrFilterText, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					if (_shouldFilterGameOwners == false || ScalableServerHelper.OwnThisGame(rawPlayer) == true)
					{
						_filteredPlayers.Add(rawPlayer);
						
						if (currentOverlayPlayer != null && currentOverlayPlayer.WWWId == rawPlayer.WWWId)
						{
							currentOverlayNewPlayerData = rawPlayer;
						}
					}
				}
			}
			
			// Reloaded only after the filtered list is complete, since the table reads counts and
			// cells back from it.
			_controller.TableView.ReloadData();
			
			if (currentOverlayNewPlayerData != null)
			{
				CoreApplication.Instance.NotificationCenter.PostNotification(new PlayerOverlayShowPlayerNotification(currentOverlayNewPlayerData));
			}
			else
			{
				_controller.HidePlayerOverlay();
			}
		}
	}

	public class PlayerListModuleBuddyList : PlayerListModule
	{
		public static readonly string	kModuleName = "BuddyList";

		public override string ModuleName
		{
			get
			{
				return kModuleName;
			}
		}

		public override void UpdatePlayers()
		{
			// Reads the controller's buddies list each time.
			DidUpdatePlayers(_controller.BuddiesList);
		}
	}

	public class PlayerListModuleIgnoredList : PlayerListModule
	{
		public static readonly string	kModuleName = "IgnoredList";

		public override string ModuleName
		{
			get
			{
				return kModuleName;
			}
		}

		public override void UpdatePlayers()
		{
			DidUpdatePlayers(_controller.IgnoredList);
		}
	}

	/// <summary>
	/// Also refreshes whenever the lobby workflow reports new players, but only while shown.
	/// </summary>
	public class PlayerListModuleLobbyPlayerList : PlayerListModule
	{
		public static readonly string	kModuleName = "PlayerList";

		public override string ModuleName
		{
			get
			{
				return kModuleName;
			}
		}
	
		public override void Show()
		{
			base.Show();

			// Removing before adding leaves one handler even when Show runs while the module is
			// already shown, because base.Show returns early but these lines still run.
			CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyPlayersUpdated -= LobbyWorkflow_LobbyPlayersUpdated;
			CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyPlayersUpdated += LobbyWorkflow_LobbyPlayersUpdated;
		}

		public override void Hide()
		{
			if (CoreApplication.IsQuitting)
			{
				return;
			}
			
			CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyPlayersUpdated -= LobbyWorkflow_LobbyPlayersUpdated;

			base.Hide();

		}
		
		private void LobbyWorkflow_LobbyPlayersUpdated(IList<Player> players)
		{
			DidUpdatePlayers(players);
		}
		
		/// <summary>
		/// Pulls the lobby's current players directly, for Show and filter changes.
		/// </summary>
		public override void UpdatePlayers()
		{
			var players = CoreApplication.Instance.ScalableServerManager.LobbyWorkflow.LobbyPlayers;
			
			DidUpdatePlayers(players);
		}
    }

	public class PlayerListModuleRecentOpponentList : PlayerListModule
	{
		public static readonly string	kModuleName = "RecentOpponent";

		public override string ModuleName
		{
			get
			{
				return kModuleName;
			}
		}

		public override void UpdatePlayers()
		{
			DidUpdatePlayers(_controller.RecentOpponentList);
		}
	}
	
	/// <summary>
	/// Debounces typed text, then searches players by login name through a REST endpoint and shows
	/// the results.
	/// </summary>
	public class PlayerListModuleSearchList : PlayerListModule
	{
		/// <summary>
		/// Seconds of pause in typing before a search is sent.
		/// </summary>
		private const float																	_kTimeBeforeSearch = 0.5f;

		public static readonly string														kModuleName = "Search";

		private Coroutine																	_coroutineRefresh;
		private float																		_coroutineTimeStart;
		private UserSearchByLoginNameEndpoint												_endpoint;
		private List<Player>																_playerListFromRESTAPI = new List<Player>();
		/// <summary>
		/// Maps each result player to whether its feature list contains the application's online
		/// feature tag.
		/// </summary>
		private Dictionary<Player, bool>													_playerToOwner = new Dictionary<Player, bool>();

		#region Configuration

		public override string ModuleName
		{
			get
			{
				return kModuleName;
			}
		}

		public override string ModuleInfo
		{
			get
			{
				return "Nordadex.net";
			}
		}
		#endregion

		public override void SearchOrFilter(string searchOrFilterText, bool shouldFilterGameOwners)
		{
			base.SearchOrFilter(searchOrFilterText, shouldFilterGameOwners);

			// Text of two or fewer characters starts no search; the base call has already
			// refiltered the current results locally.
			if (_searchOrFilterText.Length <= 2)
			{
				return;
			}
			
			// Only one waiting coroutine runs; each later keystroke just resets the start time,
			// extending the wait. Typing at 1.0s and 1.3s sends the search no earlier than 1.8s.
			if (_coroutineRefresh == null)
			{
				_coroutineRefresh = StartCoroutine(WaitForRefresh());
			}
			
			_coroutineTimeStart = Time.timeSinceLevelLoad;
		}

		private IEnumerator WaitForRefresh()
		{
			_coroutineTimeStart = Time.timeSinceLevelLoad;
			
			// Also waits while an earlier request is still outstanding, so requests never overlap.
			while (Time.timeSinceLevelLoad - _coroutineTimeStart < _kTimeBeforeSearch || _endpoint != null)
			{
				yield return null;
			}
			
			_coroutineRefresh = null;

			SearchPlayer();
		}
		
		private void SearchPlayer()
		{
			// Re-checked because the text may have changed during the wait.
			if (_searchOrFilterText.Length <= 2)
			{
				return;
			}

			// Previous results are cleared before the new request.
			_playerToOwner.Clear();
			_playerListFromRESTAPI.Clear();

			_endpoint = new UserSearchByLoginNameEndpoint(_searchOrFilterText, Extras.None, -1, -1, CoreApplication.Instance.OAuthGate);
			_endpoint.Execute(EndPointResultProcess);

			_controller.ShowActivityIndicator();
		}

		private void EndPointResultProcess(PaginatedResult<UserSearchResult> result, WebError webError)
		{
			// Clearing the endpoint lets a waiting coroutine send the next search.
			_endpoint = null;
			
			// On error the table is not reloaded, so it keeps showing the previous filtered rows.
			if (webError != null)
			{
				GalterixLogger.Error(_kModuleName, () => "Endpoint error " + webError.error);
				_controller.HideActivityIndicator();
				return;
			}
			
			if (result != null)
			{
				foreach (var userSearchResult in result.Elements)
				{
					var player = new Player
					{	Name = userSearchResult.LoginName,
						WWWId = userSearchResult.UserId };

					_playerListFromRESTAPI.Add(player);

					_playerToOwner.Add(player, userSearchResult.Features != null && userSearchResult.Features.Contains(CoreApplication.Instance.ApplicationBaseOnlineFeature.tag));
				}
			}
			
			// Results pass through DidUpdatePlayers, so the search text and ownership flag also
			// filter them locally.
			UpdatePlayers();
			_controller.HideActivityIndicator();
		}

		#region Module Implementation

		public override void UpdatePlayers()
		{
			DidUpdatePlayers(_playerListFromRESTAPI);
		}

		public override void Hide()
		{
			// Deactivating the GameObject stops the waiting coroutine, so its handle is dropped.
			if (gameObject.activeInHierarchy == false)
			{
				_coroutineRefresh = null;
			}

			base.Hide();
		}
		
		#endregion
	}
	
	/// <summary>
	/// Posts a notification naming a player list module, using a name set in the inspector or
	/// through ModuleName.
	/// </summary>
	public class ShowPlayerListModuleNotificationSender : MonoBehaviour
	{
		[SerializeField]
		private string																		_moduleName;
		
		public string ModuleName
		{
			set
			{
				_moduleName	= value;
			}
			get
			{
				return _moduleName;
			}
		}
		
		public void Send()
		{
			CoreApplication.Instance.NotificationCenter.PostNotification(new ShowPlayerListModuleNotification(ModuleName));
		}
	}
}
