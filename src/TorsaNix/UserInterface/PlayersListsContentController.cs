/*
 * Drives the community player lists: a tab bar with one tab per registered module, the selected
 * module's title, info and search field, and that module's player overlay. It keeps local buddy,
 * ignored and recent-opponent lists. These are fetched on enable and refetched after every add or
 * remove, and after each fetch the selected module is asked to refresh its players. Notifications
 * connect the pieces: overlay buttons post link changes that are sent to the server here, and
 * other code can ask to show a player or a module by name. Modules may be added or removed at any
 * time, and the tabs are rebuilt once on the next Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Foundation;
using TorsaNix.Foundation.Localization;
using TorsaNix.Network;
using TorsaNix.Network.RestApi;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Analytics;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using com.zenmerix;
using com.zenmerix.async;
using CoreApplication = TorsaNix.Foundation.CoreApplication;

#pragma warning disable 618

namespace TorsaNix.UserInterface
{
    public class PlayersListsContentController : MonoBehaviour
    {
        [SerializeField]
        private TabBar                      _tabBar = null;

        [SerializeField]
        private GameObject                  _tabPrefab = null;

        [SerializeField]
        private TextMeshProUGUI _moduleNameLabel = null;

        [SerializeField]
        private TextMeshProUGUI _moduleInfoLabel = null;

        [Space]
        [SerializeField]
        private TableView                   _tableView;
        public TableView                    TableView => _tableView;

        [SerializeField]
        private GameObject                  _activityIndicator;

        [Space]
        [SerializeField]
        private Toggle                      _gameOwnershipFilterToggle = null;

        [SerializeField]
        private TMP_InputField _inputField = null;

        private PlayerListModule            _selectedModule;
        /// <summary>
        /// Setting a module hides the previous one and the overlay, clears the search text and
        /// resets the ownership filter before showing the new module. Selecting the same module
        /// again still hides and reshows it. Null clears the title.
        /// </summary>
        public PlayerListModule             SelectedModule
        {
            get
            {
                return _selectedModule;
            }
            set
            {
                if (_selectedModule != null)
                {
                    _selectedModule.Hide();
                }

                HidePlayerOverlay();
                _inputField.text = "";

                HideActivityIndicator();
                _selectedModule = value;
                if (_selectedModule != null)
                {
                    _gameOwnershipFilterToggle.isOn = false;
                    _gameOwnershipFilterToggle.gameObject.SetActive(_selectedModule.UseGameOwnershipField);

                    LocalizationManager localizationManager = CoreApplication.Instance.LocalizationManager;

                    if (_inputField.placeholder is TMP_Text tmp)
                    {
                        tmp.text = localizationManager.GetLocalizedText(_selectedModule.InputFieldPlaceholderLocalziationKey);
                    }

                    _moduleNameLabel.text = localizationManager.GetLocalizedText(_selectedModule.TitleLocalizationKey);
                    _moduleNameLabel.color = _selectedModule.TitleColor;
                    _moduleInfoLabel.color = _selectedModule.TitleColor;
                    // ShowPlayerNotification and HidePlayerOverlay use whichever manager the
                    // selected module supplies.
                    PlayerOverlayManager = _selectedModule.PlayerOverlayManager;

                    _selectedModule.Show();
                }
                else
                {
                    _moduleNameLabel.text = "";
                }

                UpdateModuleInfo();
            }
        }

        /// <summary>
        /// Filled only by server callbacks; GetLinkWithPlayer reads this list and the ignored list
        /// to classify a player.
        /// </summary>
        private readonly List<Player> _buddiesList = new List<Player>();
        public List<Player> BuddiesList => _buddiesList;

        private readonly List<Player> _ignoredList = new List<Player>();
        public List<Player> IgnoredList => _ignoredList;

        private readonly List<Player> _recentOpponentList = new List<Player>();
        public List<Player> RecentOpponentList => _recentOpponentList;

        private PlayerOverlayManager _playerOverlayManager;

        /// <summary>
        /// Replaced on each non-null module selection with that module's manager.
        /// </summary>
        public PlayerOverlayManager PlayerOverlayManager
        {
            get => _playerOverlayManager;
            set => _playerOverlayManager = value;
        }

        public event Action<PlayerListModule> ModuleAdded;

        public event Action<PlayerListModule> ModuleRemoved;
        
        /// <summary>
        /// The order sets the tab tags: the tab with tag i belongs to the module at index i, which
        /// _OnTabBarDidSelectItem relies on.
        /// </summary>
        private List<PlayerListModule> _modules = new List<PlayerListModule>();

        private void OnEnable()
        {
            // Observers are registered on each enable and removed in OnDisable, and the three
            // lists are refetched every time the object is enabled.
            _tableView.Init();

            _tabBar.OnTabBarDidSelectItem += _OnTabBarDidSelectItem;

            CoreApplication.Instance.NotificationCenter.AddObserver(this, PlayerOverlayShowPlayerNotification.Identifier, ShowPlayerNotification);
            CoreApplication.Instance.NotificationCenter.AddObserver(this, ShowPlayerListModuleNotification.Identifier, ShowModuleNotification);
            CoreApplication.Instance.NotificationCenter.AddObserver(this, BuddyLinkModifiedNotification.Identifier, ChangeBuddyLinkNotification);
            CoreApplication.Instance.NotificationCenter.AddObserver(this, IgnoredLinkModifiedNotification.Identifier, ChangeIgnoredLinkNotification);
            
            GetBuddiesList();
            GetIgnoredList();
            GetRecentOpponentList();
        }

        private void OnDisable()
        {
            foreach (PlayerListModule module in _modules)
            {
                module.Dispose();
            }

            CoreApplication.Instance.NotificationCenter.RemoveObserver(this, PlayerOverlayShowPlayerNotification.Identifier);
            CoreApplication.Instance.NotificationCenter.RemoveObserver(this, ShowPlayerListModuleNotification.Identifier);
            CoreApplication.Instance.NotificationCenter.RemoveObserver(this, BuddyLinkModifiedNotification.Identifier);
            CoreApplication.Instance.NotificationCenter.RemoveObserver(this, IgnoredLinkModifiedNotification.Identifier);
        }

        /// <summary>
        /// Set by AddModule and RemoveModule, so several changes in one frame cause a single
        /// rebuild in Update.
        /// </summary>
        private bool _needsToReloadTabs = false;

        private void Update()
        {
            if (_needsToReloadTabs)
            {
                _needsToReloadTabs = false;
                // The rebuild runs before UpdateTabs, so this frame's tab refresh already covers
                // the new items.
                ReloadTabs();
            }

            _tabBar.UpdateTabs();
        }

        public void UpdateModuleInfo()
        {
            if (_selectedModule != null)
            {
                _moduleInfoLabel.text = _selectedModule.ModuleInfo;
            }
            else
            {
                _moduleInfoLabel.text = "";
            }
        }

        public void AddModule(PlayerListModule module)
        {
            _modules.Add(module);
            ModuleAdded?.Invoke(module);
            _needsToReloadTabs = true;
        }

        /// <summary>
        /// Unregistered modules are ignored, so ModuleRemoved fires only for modules that were in
        /// the list.
        /// </summary>
        public void RemoveModule(PlayerListModule module)
        {
            int index = _modules.IndexOf(module);

            if (index == -1)
            {
                return;
            }

            _modules.RemoveAt(index);
            ModuleRemoved?.Invoke(module);
            _needsToReloadTabs = true;
        }

        /// <summary>
        /// Returns the first module with a matching name, or null; ShowModuleNotification then does
        /// nothing.
        /// </summary>
        public PlayerListModule GetModuleWithName(string name)
        {
            foreach (PlayerListModule module in _modules)
            {
                if (module.ModuleName == name)
                {
                    return module;
                }
            }

            return null;
        }

        /// <summary>
        /// Creates a new tab for each module, tagged with its index. The current selection is kept
        /// if it is still registered, with the tab bar pointed at its new index; otherwise the
        /// first module is selected. Example: with modules [A, B, C] and B selected, removing A
        /// leaves [B, C], and the selected tag becomes 0.
        /// </summary>
        private void ReloadTabs()
        {
            List<TabBarItem> tabBarItems = new List<TabBarItem>();

            Func<CommunityHubSkin.TabIcons, int, TabBarItem> CreateTabBarItem = (CommunityHubSkin.TabIcons tabIcons, int tag) =>
            {
                GameObject go = GameObject.Instantiate(_tabPrefab);
                Tab tab = go.GetComponent<Tab>();
                RectTransform rt = go.transform as RectTransform;
                tab.Setup (tabIcons, _tabBar.toggleGroup, _tabBar.IsHorizontal);
                return new TabBarItem(tag, tab, rt);
            };

            for (int i = 0; i < _modules.Count; i++)
            {
                PlayerListModule module = _modules[i];
                tabBarItems.Add(CreateTabBarItem(module.TabIcons, i));
            }

            _tabBar.TabBarItems = tabBarItems;
            _tabBar.UpdateTabs();

            if (_modules.Count == 0)
            {
                // With no modules, the selection is cleared, which also hides the old module and
                // empties the title and info.
                SelectedModule = null;
                return;
            }

            if (SelectedModule == null || (!_modules.Contains(SelectedModule)))
            {
                SelectedModule = _modules[0];
                _tabBar.SelectedItemTag = 0;
            }
            else
            {
                _tabBar.SelectedItemTag = _modules.IndexOf(SelectedModule);
            }
        }

        /// <summary>
        /// The tag equals the module's index from the last ReloadTabs.
        /// </summary>
        private void _OnTabBarDidSelectItem(int tag)
        {
            SelectedModule = _modules[tag];
        }

        // MARK: UI Interface

        public void GameOwnershipToggleDidChange(bool shouldFilterGameOwners)
        {
            UpdateSearchOrFilter();
        }

        public void SearchOrFilterTextDidChange(string searchOrFilterText)
        {
            UpdateSearchOrFilter();
        }

        /// <summary>
        /// Both the field text and the toggle are read fresh, so either callback applies the
        /// combined search and filter; with no module selected nothing happens.
        /// </summary>
        private void UpdateSearchOrFilter()
        {
            string text = _inputField.text;
            bool filterGameOwners = _gameOwnershipFilterToggle.isOn;

            if (SelectedModule != null)
            {
                SelectedModule.SearchOrFilter(text, filterGameOwners);
            }
        }
        
        private void ShowModuleNotification(Foundation.Notification notif)
        {
            var notification = (ShowPlayerListModuleNotification) notif;

            string moduleName = notification.ModuleName;
            PlayerListModule module = GetModuleWithName(moduleName);
            if (module != null)
            {
                SelectedModule = module;
            }
        }

        /// <summary>
        /// A pick handler is offered only when the selected module has a picker that accepts the
        /// player and does not already hold it; otherwise the overlay shows without one. Assumes a
        /// module is selected and has supplied an overlay manager.
        /// </summary>
        private void ShowPlayerNotification(Foundation.Notification notif)
        {
            var notification = (PlayerOverlayShowPlayerNotification) notif;

            Player player = notification.Player;
            Action<Player> pickPlayerHandler = null;

            var pickPlayerDelegate = SelectedModule.PlayerListPicker;
            if (pickPlayerDelegate != null)
            {
                if (pickPlayerDelegate.CanSelectPlayer(player))
                {
                    if (!pickPlayerDelegate.IsPlayerInSelection(player))
                    {
                        // The handler captures this picker, so it adds to that module's selection.
                        pickPlayerHandler = (pickedPlayer) =>
                        {
                            pickPlayerDelegate.AddPlayerToSelection(pickedPlayer);
                        };
                    }
                }
            }

            _playerOverlayManager.Show(player, GetLinkWithPlayer(player), pickPlayerHandler);
        }

        /// <summary>
        /// Routes the request to the server add or remove; Origin is told the outcome through its
        /// callback.
        /// </summary>
        private void ChangeBuddyLinkNotification(Foundation.Notification notif)
        {
            var notification = (BuddyLinkModifiedNotification) notif;
            if (notification.Add)
            {
                AddToBuddy(notification.Player, notification.Origin);
            }

            else
            {
                RemoveFromBuddy(notification.Player, notification.Origin);
            }
        }

        private void ChangeIgnoredLinkNotification(Foundation.Notification notif)
        {
            var notification = (IgnoredLinkModifiedNotification) notif;
            if (notification.Add)
            {
                AddToIgnored(notification.Player, notification.Origin);
            }

            else
            {
                RemoveFromIgnored(notification.Player, notification.Origin);
            }
        }

        public void ShowActivityIndicator()
        {
            _activityIndicator.SetActive(true);
        }

        public void HideActivityIndicator()
        {
            _activityIndicator.SetActive(false);
        }

        public void HidePlayerOverlay()
        {
            if (_playerOverlayManager != null)
            {
                _playerOverlayManager.Hide();
            }
        }
        
        /// <summary>
        /// Any error code leaves the previous list as it was. On success the list is replaced with
        /// the players from the buddy entries, and the selected module redraws.
        /// </summary>
        private void GetBuddiesList()
        {
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.GetBuddyList((ErrorCode? code, List<GeneralWorkflow.Buddy> list) =>
            {
                if (code.HasValue) {
                    return;
                }

                _buddiesList.Clear();
                _buddiesList.AddRange(list.Select(buddy => buddy.player));
                if (SelectedModule != null)
                {
                    SelectedModule.UpdatePlayers();
                }
            });
        }

        /// <summary>
        /// The order of checks matters: the authenticated player is NotApplicable even if listed,
        /// and a player found in both lists counts as Buddy. Self is matched by WWWId; list
        /// membership uses ScalableServerHelper.ContainsPlayer.
        /// </summary>
        public LinkWithPlayer GetLinkWithPlayer(Player player)
        {
            if (player.WWWId == CoreApplication.Instance.ScalableServerManager.AuthenticationWorkflow.AuthenticatedPlayer.WWWId)
                return LinkWithPlayer.NotApplicable;
            if (ScalableServerHelper.ContainsPlayer(_buddiesList, player))
                return LinkWithPlayer.Buddy;
            if (ScalableServerHelper.ContainsPlayer(_ignoredList, player))
                return LinkWithPlayer.Ignored;
            return LinkWithPlayer.None;
        }

        /// <summary>
        /// The cell is told it succeeded when no error code comes back, and the buddy list is
        /// refetched whatever the outcome. Analytics is logged at once, before the server answers,
        /// with the expected new count: 4 buddies logs 5.
        /// </summary>
        private void AddToBuddy(Player player, IBuddyInteraction cell)
        {
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.AddBuddy((ErrorCode? code, Player buddy) => {
                cell.CallBackAddBuddy(player, code == null);
                GetBuddiesList();
            }, player.WWWId);
            
            AnalyticsEvents.LogFriendManagementEvent("add",player.WWWId,_buddiesList.Count + 1, null);
        }

        private void RemoveFromBuddy(Player player, IBuddyInteraction cell)
        {
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.RemoveBuddy((ErrorCode? code) =>
            {
                cell.CallBackRemoveBuddy(player, code == null);
                GetBuddiesList();
            }, player.WWWId);
            
            // Also logged before the server answers, with the count minus one: 4 buddies logs 3.
            AnalyticsEvents.LogFriendManagementEvent("remove",player.WWWId,_buddiesList.Count -1, null);
        }

        /// <summary>
        /// Same pattern as the buddy fetch, but the server returns players directly.
        /// </summary>
        private void GetIgnoredList()
        {
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.GetIgnoreList((ErrorCode? code, List<Player> list) =>
            {
                if (code != null) {
                    return;
                }

                _ignoredList.Clear();
                _ignoredList.AddRange(list);
                if (SelectedModule != null)
                {
                    SelectedModule.UpdatePlayers();
                }
            });
        }

        private void AddToIgnored(Player player, IIgnoredInteraction cell)
        {
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.AddIgnore((ErrorCode? code, Player addedIgnore) => {
                cell.CallBackAddToIgnored(player, code == null);
                GetIgnoredList();
            }, player.WWWId);
            
            // Ignore events log the current buddy count, which an ignore does not change.
            AnalyticsEvents.LogFriendManagementEvent("ignore",player.WWWId,_buddiesList.Count, null);
        }

        private void RemoveFromIgnored(Player player, IIgnoredInteraction cell)
        {
            CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.RemoveIgnore((ErrorCode? code) => {
                cell.CallBackRemoveFromIgnored(player, code == null);
                GetIgnoredList();
            }, player.WWWId);
            AnalyticsEvents.LogFriendManagementEvent("remove_ignore",player.WWWId,_buddiesList.Count, null);
        }
        
        /// <summary>
        /// Recent opponents come from a REST endpoint for the current game type, not from the
        /// scalable server workflow.
        /// </summary>
        private void GetRecentOpponentList()
        {
            UserOnlineGameGetRecentOpponentsEndpoint endpoint = new UserOnlineGameGetRecentOpponentsEndpoint(CoreApplication.Instance.NetworkParameters.GameType, CoreApplication.Instance.OAuthGate);
            endpoint.Execute(RecentOpponentEndpointCompleted);
        }

        /// <summary>
        /// On error the previous list stays. Otherwise the list is replaced, and each entry becomes
        /// a Player with only name and id set.
        /// </summary>
        private void RecentOpponentEndpointCompleted(UserOnlineGameRecentOpponentsData[] datas, WebError error)
        {
            if (error != null) {
                return;
            }

            _recentOpponentList.Clear();
            foreach (UserOnlineGameRecentOpponentsData data in datas)
            {
                Player player = new Player { Name = data.LoginName, WWWId = data.Id };
                _recentOpponentList.Add(player);
            }

            if (SelectedModule != null)
            {
                SelectedModule.UpdatePlayers();
            }
        }
    }
}
