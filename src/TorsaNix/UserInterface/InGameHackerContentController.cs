/*
 * Drives an in-game debug panel that, during the Action phase, lets a tester add cards, clear a
 * hand, add card resources, resources or tags, change a global parameter, win instantly and move
 * players between AI and human control. Update shows or hides every section each frame based on
 * the phase and runs Initialize once per entry into that phase, rebuilding dropdown options from
 * the current game. For each section, a private Update method sets its button's interactable
 * state, public On…Changed handlers call it, and On…ButtonClicked parses the chosen option text
 * and input fields, calls a DebugCardCheats or DebugGameCheats method, then resets the inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorvaTor;
using LorvaTor.Localization;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
    /// <summary>
    /// Public handlers take no arguments and read the widgets directly, so they can be bound to
    /// widget events in the inspector.
    /// </summary>
    public class InGameHackerContentController : MonoBehaviour
    {
        #region Private Members

        /// <summary>
        /// Set on the first shown frame and cleared on any hidden frame, so leaving the Action
        /// phase and coming back rebuilds every dropdown from the game as it is then.
        /// </summary>
        private bool _isInitialized;
        /// <summary>
        /// Single "-" placeholder for the Control AI dropdowns; SwapPlayerOptionData and SwapOption
        /// find it by reference, so this exact instance must be the one placed in those option
        /// lists. It stays null until Initialize reaches the offline branch.
        /// </summary>
        private TMP_Dropdown.OptionData emptyOptionData;

        #region Info

        /// <summary>
        /// Has no inputs of its own; it is only shown or hidden together with the other sections.
        /// </summary>
        [SerializeField]
        private GameObject _infoContainer;

        #endregion

        #region Add Card

        [Header("Add Card")]
        [SerializeField]
        private GameObject _addCardContainer;

        [SerializeField]
        private TMP_Dropdown _addCardPlayerDropDown;

        [SerializeField]
        private TMP_InputField _addCardCardInputField;

        /// <summary>
        /// Also serves as the validity flag: UpdateAddCard leaves it empty when the typed id
        /// resolves to no card, and the add button requires it to be non-empty.
        /// </summary>
        [SerializeField]
        private TextMeshProUGUI _addCardCardNameLabel;

        [SerializeField]
        private Button _addCardButton;

        #endregion

        #region Clear Player Hand

        [Header("Clear Player Hand")]
        [SerializeField]
        private GameObject _clearPlayerHandContainer;

        [SerializeField]
        private TMP_Dropdown _clearPlayerHandPlayerDropDown;

        [SerializeField]
        private Button _clearPlayerHandButton;

        #endregion

        #region Add Card Resource

        [Header("Add Card Resource")]
        [SerializeField]
        private GameObject _addCardResourceContainer;

        [SerializeField]
        private TMP_Dropdown _addCardResourcePlayerDropDown;

        [SerializeField]
        private TMP_Dropdown _addCardResourceCardDropDown;

        [SerializeField]
        private TMP_InputField _addCardResourceAmountInputField;

        [SerializeField]
        private Button _addCardResourceButton;

        #endregion

        #region Add Resources

        [Header("Add Resources")]
        [SerializeField]
        private GameObject _addAddResourcesContainer;

        [SerializeField]
        private TMP_Dropdown _addResourcesPlayerDropDown;

        [SerializeField]
        private TMP_Dropdown _addResourcesResourceDropDown;

        /// <summary>
        /// Its state is read only when the button is clicked; the change handler only re-runs the
        /// button check.
        /// </summary>
        [SerializeField]
        private ToggleButton _addResourcesIsProductionToggleButton;

        [SerializeField]
        private TMP_InputField _addResourcesAmountInputField;

        [SerializeField]
        private Button _addResourcesButton;

        #endregion

        #region Add Tag

        [Header("Add Tag")]
        [SerializeField]
        private GameObject _addAddTagContainer;

        [SerializeField]
        private TMP_Dropdown _addTagPlayerDropDown;

        [SerializeField]
        private TMP_Dropdown _addTagTagDropDown;

        [SerializeField]
        private TMP_InputField _addTagAmountInputField;

        [SerializeField]
        private Button _addTagButton;

        #endregion

        #region Change Global Parameter

        [Header("Change Global Parameter")]
        [SerializeField]
        private GameObject _changeGlobalParameterContainer;

        [SerializeField]
        private TMP_Dropdown _changeGlobalParameterParameterDropDown;

        [SerializeField]
        private TMP_InputField _changeGlobalParameterAmountInputField;

        [SerializeField]
        private Button _changeGlobalParameterButton;

        #endregion

        #region Instant Win

        [Header("Instant Win")]
        [SerializeField]
        private GameObject _instantWinContainer;

        [SerializeField]
        private Button _instantWinButton;

        #endregion
        #region  Control AI

        [Header("Control AI")]
        [SerializeField]
        private GameObject _controlAIContainer;

        /// <summary>
        /// Filled in Initialize with players whose agent is a TM_AIAgent; taking control moves the
        /// selected entry to _playerDropDown.
        /// </summary>
        [SerializeField]
        private TMP_Dropdown _AIDropDown;

        [SerializeField]
        private Button _takeControlButton;

        /// <summary>
        /// Holds the players with any other agent; releasing control moves the selected entry back
        /// to _AIDropDown.
        /// </summary>
        [SerializeField]
        private TMP_Dropdown _playerDropDown;

        [SerializeField]
        private Button _releaseControllButton;

        /// <summary>
        /// Option that carries the player's local id and corporation, so the swap code reads the id
        /// directly instead of parsing the label; its label is only the corporation name, unlike
        /// the "{id} - {corporation}" labels elsewhere.
        /// </summary>
        class PlayerOptionData : TMP_Dropdown.OptionData
        {
            int id;
            ECorporationType corporation;
            public int playerID
            {
                get => id;
            }
            public ECorporationType Corporation
            {
                get => corporation;
            }
            public PlayerOptionData(string _name, int _id, ECorporationType _corporation) : base(_name)
            {
                id = _id;
                corporation = _corporation;
            }
        }
        #endregion
        #endregion

        #region Update

        private void Update()
        {
            // The panel is usable only when a game exists and its flow is in the Action phase; any
            // other state hides every section.
            bool show = GameManager.Instance != null &&
                        GameManager.Instance.Game != null &&
                        GameManager.Instance.Game.GameFlow.CurrentPhase == EStateMachine.Action;

            _infoContainer.SetActive(show);
            _addCardContainer.SetActive(show);
            _clearPlayerHandContainer.SetActive(show);
            _addCardResourceContainer.SetActive(show);
            _addAddResourcesContainer.SetActive(show);
            _addAddTagContainer.SetActive(show);
            _changeGlobalParameterContainer.SetActive(show);
            _instantWinContainer.SetActive(show);
            _controlAIContainer.SetActive(show);

            // Initialize runs only on the transition from hidden to shown, not every frame, so
            // user selections survive while the phase lasts.
            if (show)
            {
                if (!_isInitialized)
                {
                    _isInitialized = true;

                    Initialize();
                }
            }
            else
            {
                _isInitialized = false;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rebuilds each section's options from the running game and then runs that section's
        /// Update method so its button starts in the correct state. Every dropdown starts with "-"
        /// at index 0, and each Update method treats value 0 as "nothing chosen".
        /// </summary>
        private void Initialize()
        {
            TM_Game game = GameManager.Instance.Game;
            // Each section builds its player options from this one list, so player indices line up
            // across the dropdowns.
            List<int> playersLocalIds = game.GameInfo.GetPlayersLocalIDs();

            #region Add Card

            _addCardPlayerDropDown.ClearOptions();
            _addCardPlayerDropDown.AddOptions(new List<string> { "-" });

            foreach (int localId in playersLocalIds)
            {
                var corporation = game.GameData.GetPlayerBoardData(localId).Corporation;
                // The label is "{localId} - {corporation}"; click handlers split on spaces and
                // parse the first part, so a label "2 - X" gives id 2. The id must stay first and
                // be followed by a space.
                _addCardPlayerDropDown.AddOptions(new List<string> { $"{localId} - {corporation}" });
            }

            UpdateAddCard();

            #endregion

            #region Clear Player Hand

            _clearPlayerHandPlayerDropDown.ClearOptions();
            _clearPlayerHandPlayerDropDown.AddOptions(new List<string> { "-" });

            foreach (int localId in playersLocalIds)
            {
                var corporation = game.GameData.GetPlayerBoardData(localId).Corporation;
                _clearPlayerHandPlayerDropDown.AddOptions(new List<string> { $"{localId} - {corporation}" });
            }

            UpdateClearPlayerHand();

            #endregion

            #region Add Card Resource

            _addCardResourcePlayerDropDown.ClearOptions();
            _addCardResourcePlayerDropDown.AddOptions(new List<string> { "-" });

            foreach (int localId in playersLocalIds)
            {
                var corporation = game.GameData.GetPlayerBoardData(localId).Corporation;
                _addCardResourcePlayerDropDown.AddOptions(new List<string> { $"{localId} - {corporation}" });
            }

            // Only cards that can hold a resource are offered; the list comes from the full card
            // data set, not from any player's cards.
            List<TM_CardData> resourceHolderCards = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.Cards.Where(card => card.CanHoldResource).ToList();
            _addCardResourceCardDropDown.ClearOptions();
            _addCardResourceCardDropDown.AddOptions(new List<string> { "-" });

            for (var i = 0; i < resourceHolderCards.Count; i++)
            {
                TM_CardData resourceHolderCard = resourceHolderCards[i];

                string name = LocalizationInterface.GetLocalizedText(resourceHolderCard.GetNameLocalizationID());

                // The label is "{CardId} {name}", so OnAddCardResourceButtonClicked recovers the
                // id by taking the text before the first space, e.g. "17 Name" gives 17.
                _addCardResourceCardDropDown.AddOptions(new List<string> { $"{resourceHolderCard.CardId} {name}" });
            }

            UpdateAddCardResource();

            #endregion

            #region Add Resources

            _addResourcesPlayerDropDown.ClearOptions();
            _addResourcesPlayerDropDown.AddOptions(new List<string> { "-" });

            foreach (int localId in playersLocalIds)
            {
                var corporation = game.GameData.GetPlayerBoardData(localId).Corporation;
                _addResourcesPlayerDropDown.AddOptions(new List<string> { $"{localId} - {corporation}" });
            }

            _addResourcesResourceDropDown.ClearOptions();
            _addResourcesResourceDropDown.AddOptions(new List<string> { "-" });

            foreach (EResourceType type in Enum.GetValues(typeof(EResourceType)))
            {
                // Enum names are used as labels so the click handlers can turn the label back into
                // the value with Enum.Parse; the label must stay exactly the name.
                _addResourcesResourceDropDown.AddOptions(new List<string> { type.ToString() });
            }

            UpdateAddResources();

            #endregion

            #region Add Tag

            _addTagPlayerDropDown.ClearOptions();
            _addTagPlayerDropDown.AddOptions(new List<string> { "-" });

            foreach (int localId in playersLocalIds)
            {
                var corporation = game.GameData.GetPlayerBoardData(localId).Corporation;
                _addTagPlayerDropDown.AddOptions(new List<string> { $"{localId} - {corporation}" });
            }

            _addTagTagDropDown.ClearOptions();
            _addTagTagDropDown.AddOptions(new List<string> { "-" });

            foreach (ETagType type in Enum.GetValues(typeof(ETagType)))
            {
                _addTagTagDropDown.AddOptions(new List<string> { type.ToString() });
            }

            UpdateAddTag();

            #endregion

            #region Change Global Parameter

            _changeGlobalParameterParameterDropDown.ClearOptions();
            _changeGlobalParameterParameterDropDown.AddOptions(new List<string> { "-" });

            foreach (EGlobalParameter type in Enum.GetValues(typeof(EGlobalParameter)))
            {
                _changeGlobalParameterParameterDropDown.AddOptions(new List<string> { type.ToString() });
            }

            UpdateChangeGlobalParameter();

            #endregion

            #region Instant Win

            UpdateInstantWin();

            #endregion
            
            #region Control AI

            // In an online game this branch builds no Control AI options and registers no take or
            // release listeners.
            if (GameManager.Instance.Game.GameInfo.IsOnline)
            {
                _controlAIContainer.SetActive(false);
            }
            else
            {
                List<TMP_Dropdown.OptionData> AIOptions = new List<TMP_Dropdown.OptionData>();
            
                List<TMP_Dropdown.OptionData> playerOptions = new List<TMP_Dropdown.OptionData>();

                emptyOptionData = new TMP_Dropdown.OptionData("-");

                foreach (int localId in playersLocalIds)
                {
                    var corporation = game.GameData.GetPlayerBoardData(localId).Corporation;
                    // Each player is sorted into one list by the runtime type of its current agent
                    // at the moment of initialization.
                    if (GameManager.Instance.Game.GameInfo.GetPlayerWithLocalId(localId).Agent is TM_AIAgent)
                    {
                        AIOptions.Add(new PlayerOptionData(corporation.ToString(), localId, corporation));
                    }
                    else
                    {
                        playerOptions.Add(new PlayerOptionData(corporation.ToString(), localId, corporation));
                    }
                }

                // An empty list gets the shared placeholder, which SwapPlayerOptionData treats as
                // "nothing to move".
                if (AIOptions.Count <= 0)
                {
                    AIOptions.Add(emptyOptionData);
                }
                if (playerOptions.Count <= 0)
                {
                    playerOptions.Add(emptyOptionData);
                }

                _AIDropDown.ClearOptions();
                _playerDropDown.ClearOptions();
                _AIDropDown.AddOptions(AIOptions);
                _playerDropDown.AddOptions(playerOptions);


                //take control button register
                _takeControlButton.onClick.RemoveListener(OnPlayerTakeControl);
                // Removing before adding keeps one listener per button even though Initialize runs
                // again each time the phase is re-entered.
                _releaseControllButton.onClick.RemoveListener(OnPlayerRealeseControl);
                _takeControlButton.onClick.AddListener(OnPlayerTakeControl);
                _releaseControllButton.onClick.AddListener(OnPlayerRealeseControl);
            }

           

            #endregion
        }

        /// <summary>
        /// Shows the localized name of the card whose id is typed. A non-numeric id or an id with
        /// no card gives an empty label, which in turn keeps the add button disabled.
        /// </summary>
        private void UpdateAddCard()
        {
            if (!string.IsNullOrEmpty(_addCardCardInputField.text))
            {
                int cardID;
                TM_CardData card = int.TryParse(_addCardCardInputField.text, out cardID) ? MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(cardID) : null;
                _addCardCardNameLabel.text = card != null ? card.GetLocalizedName(true) : "";
            }
            else
            {
                _addCardCardNameLabel.text = "";
            }

            // Needs a chosen player (not "-") and a card id that names a card.
            _addCardButton.interactable = _addCardPlayerDropDown.value != 0 &&
                                          !string.IsNullOrEmpty(_addCardCardNameLabel.text);
        }

        public void OnAddCardPlayerChanged()
        {
            UpdateAddCard();
        }

        public void OnAddCardCardChanged()
        {
            UpdateAddCard();
        }

        public void OnAddCardButtonClicked()
        {
            // Takes the selected label's text before the first space, e.g. "3 - X" gives 3; the
            // button is enabled only when the selection is not "-", so index 0 is not parsed here.
            int localPlayerId = int.Parse(_addCardPlayerDropDown.options[_addCardPlayerDropDown.value].text.Split(' ')[0]);
            // The text parsed as an int when UpdateAddCard last ran, since the name label must be
            // non-empty for the button to be enabled.
            int cardId = int.Parse(_addCardCardInputField.text);

            DebugCardCheats.AddCard(localPlayerId, cardId);

            // default is 0, which puts the selection back on "-".
            _addCardPlayerDropDown.value = default;
            _addCardCardInputField.text = "";

            // With the player reset to "-" and the field cleared, this disables the button again
            // until new input is given.
            UpdateAddCard();
        }

        private void UpdateClearPlayerHand()
        {
            // Only a player selection is required; there is no other input.
            _clearPlayerHandButton.interactable = _clearPlayerHandPlayerDropDown.value != 0;
        }

        public void OnClearPlayerHandPlayerChanged()
        {
            UpdateClearPlayerHand();
        }

        public void OnClearPlayerHandButtonClicked()
        {
            // Same id parsing as the other player dropdowns: the text before the first space of
            // the selected label.
            DebugCardCheats.ClearPlayerHand(int.Parse(_clearPlayerHandPlayerDropDown.options[_clearPlayerHandPlayerDropDown.value].text.Split(' ')[0]));

            _clearPlayerHandPlayerDropDown.value = default;

            UpdateClearPlayerHand();
        }

        private void UpdateAddCardResource()
        {
            // The amount field is only checked for being non-empty here; it is parsed when the
            // button is clicked.
            _addCardResourceButton.interactable = _addCardResourcePlayerDropDown.value != 0 &&
                                                  _addCardResourceCardDropDown.value != 0 &&
                                                 !string.IsNullOrEmpty(_addCardResourceAmountInputField.text);
        }

        public void OnAddCardResourcePlayerChanged()
        {
            UpdateAddCardResource();
        }

        public void OnAddCardResourceCardChanged()
        {
            UpdateAddCardResource();
        }

        public void OnAddCardResourceAmountChanged()
        {
            UpdateAddCardResource();
        }

        public void OnAddCardResourceButtonClicked()
        {
            int localPlayerId = int.Parse(_addCardResourcePlayerDropDown.options[_addCardResourcePlayerDropDown.value].text.Split(' ')[0]);
            // The card dropdown label starts with the card id, so the first space-separated part
            // is the id.
            int cardId = int.Parse(_addCardResourceCardDropDown.options[_addCardResourceCardDropDown.value].text.Split(' ')[0]);
            int amount = int.Parse(_addCardResourceAmountInputField.text);

            DebugCardCheats.AddCardResource(localPlayerId, cardId, amount);

            // All three inputs are reset so the next action must be set up from scratch.
            _addCardResourcePlayerDropDown.value = default;
            _addCardResourceCardDropDown.value = default;
            _addCardResourceAmountInputField.text = "";

            UpdateAddCardResource();
        }

        private void UpdateAddResources()
        {
            _addResourcesButton.interactable = _addResourcesPlayerDropDown.value != 0 &&
                                               _addResourcesResourceDropDown.value != 0 &&
                                               !string.IsNullOrEmpty(_addResourcesAmountInputField.text);
        }

        public void OnAddResourcesPlayerChanged()
        {
            UpdateAddResources();
        }

        public void OnAddResourcesResourceChanged()
        {
            UpdateAddResources();
        }

        /// <summary>
        /// The toggle does not affect whether the button is enabled; this call only keeps the
        /// handlers uniform.
        /// </summary>
        public void OnAddResourcesIsProductionChanged()
        {
            UpdateAddResources();
        }

        public void OnAddResourcesAmountChanged()
        {
            UpdateAddResources();
        }

        public void OnAddResourcesButtonClicked()
        {
            int localPlayerId = int.Parse(_addResourcesPlayerDropDown.options[_addResourcesPlayerDropDown.value].text.Split(' ')[0]);
            // Turns the label back into the enum value; it relies on the labels written with
            // ToString in Initialize.
            EResourceType resourceType = (EResourceType)Enum.Parse(typeof(EResourceType), _addResourcesResourceDropDown.options[_addResourcesResourceDropDown.value].text);
            bool isProduction = _addResourcesIsProductionToggleButton.IsOn;
            int amount = int.Parse(_addResourcesAmountInputField.text);

            // Whether the amount applies to production or to stock is decided by the toggle's
            // state at click time.
            DebugGameCheats.AddResources(localPlayerId, resourceType, isProduction, amount);

            _addResourcesPlayerDropDown.value = default;
            _addResourcesResourceDropDown.value = default;
            _addResourcesAmountInputField.text = "";

            UpdateAddResources();
        }

        private void UpdateAddTag()
        {
            _addTagButton.interactable = _addTagPlayerDropDown.value != 0 &&
                                         _addTagTagDropDown.value != 0 &&
                                         !string.IsNullOrEmpty(_addTagAmountInputField.text);
        }

        public void OnAddTagPlayerChanged()
        {
            UpdateAddTag();
        }

        public void OnAddTagTagChanged()
        {
            UpdateAddTag();
        }

        public void OnAddTagAmountChanged()
        {
            UpdateAddTag();
        }

        public void OnAddTagButtonClicked()
        {
            int localPlayerId = int.Parse(_addTagPlayerDropDown.options[_addTagPlayerDropDown.value].text.Split(' ')[0]);
            // Same name-to-enum round trip as for resources, using the ETagType names written in
            // Initialize.
            ETagType tagType = (ETagType)Enum.Parse(typeof(ETagType), _addTagTagDropDown.options[_addTagTagDropDown.value].text);
            int amount = int.Parse(_addTagAmountInputField.text);

            DebugGameCheats.AddTags(localPlayerId, tagType, amount);

            _addTagPlayerDropDown.value = default;
            _addTagTagDropDown.value = default;
            _addTagAmountInputField.text = "";

            UpdateAddTag();
        }

        private void UpdateChangeGlobalParameter()
        {
            // No player is involved; a parameter and a non-empty amount are enough.
            _changeGlobalParameterButton.interactable = _changeGlobalParameterParameterDropDown.value != 0 &&
                                                        !string.IsNullOrEmpty(_changeGlobalParameterAmountInputField.text);
        }

        public void OnChangeGlobalParameterParameterChanged()
        {
            UpdateChangeGlobalParameter();
        }

        public void OnChangeGlobalParameterAmountChanged()
        {
            UpdateChangeGlobalParameter();
        }

        public void OnChangeGlobalParameterButtonClicked()
        {
            // The parameter comes from the enum name shown in the dropdown.
            EGlobalParameter parameterType = (EGlobalParameter)Enum.Parse(typeof(EGlobalParameter), _changeGlobalParameterParameterDropDown.options[_changeGlobalParameterParameterDropDown.value].text);
            int amount = int.Parse(_changeGlobalParameterAmountInputField.text);

            DebugGameCheats.ChangeGlobalParameter(parameterType, amount);

            _changeGlobalParameterParameterDropDown.value = default;
            _changeGlobalParameterAmountInputField.text = "";

            UpdateChangeGlobalParameter();
        }

        private void UpdateInstantWin()
        {
            // Sets the component's enabled flag rather than interactable, so this section has no
            // input check.
            _instantWinButton.enabled = true;
        }

        public void OnInstantWinButtonClicked()
        {
            // Runs on every click with no confirmation and no state to reset.
            DebugGameCheats.InstantWin();
        }

        /// <summary>
        /// Moves the selected AI-controlled player to the player list and gives it a new
        /// TM_HumanAgent.
        /// </summary>
        private void OnPlayerTakeControl()
        {
            SwapPlayerOptionData(_AIDropDown, _playerDropDown, false);
        }

        /// <summary>
        /// Moves the selected human-controlled player back to the AI list and restores the agent
        /// held in player.AIAgent.
        /// </summary>
        private void OnPlayerRealeseControl()
        {
            SwapPlayerOptionData(_playerDropDown, _AIDropDown, true);
        }

        /// <summary>
        /// Replaces the selected player's agent, moves its option from selectedDropDown to
        /// toSwapDropDown and refreshes both captions. isRelease decides which agent is set.
        /// </summary>
        private void SwapPlayerOptionData(TMP_Dropdown selectedDropDown, TMP_Dropdown toSwapDropDown, bool isRelease)
        {
            // If the source list holds the placeholder, it is the only entry, because SwapOption
            // always removes the placeholder once a real entry is added.
            if (selectedDropDown.options.Contains(emptyOptionData))
                return;

            // The cast holds because the placeholder case has returned above, and the other
            // options in these lists are PlayerOptionData built in Initialize.
            PlayerOptionData playerOptionData = (PlayerOptionData)selectedDropDown.options[selectedDropDown.value];
            TM_Player player = MonoSingleton<GameManager>.Instance.Game.GameInfo.GetPlayerWithLocalId(playerOptionData.playerID);

            if (isRelease)
            {
                player.Agent = player.AIAgent;
            }
            else
            {
                // A new human agent is created on each take; the AI agent stays reachable through
                // player.AIAgent for a later release.
                player.Agent = new TM_HumanAgent(player);
            }

            // Only the option lists are edited here; the dropdown captions are updated by the
            // refresh calls below.
            SwapOption(selectedDropDown.options, toSwapDropDown.options, playerOptionData);


            // A selection at index 0 is kept at 0; any later selection is set to -1.
            selectedDropDown.value = selectedDropDown.value > 0 ? -1 : 0;

            // The option lists were changed in place, so both captions are refreshed to match the
            // new contents.
            selectedDropDown.RefreshShownValue();
            toSwapDropDown.RefreshShownValue();

        }

        /// <summary>
        /// Moves value from list a to list b while keeping the placeholder rule: a list is never
        /// left empty and never holds the placeholder next to a real entry. Example: a = [P] and b
        /// = ["-"] become a = ["-"] and b = [P].
        /// </summary>
        public void SwapOption(List<TMP_Dropdown.OptionData> a, List<TMP_Dropdown.OptionData> b, TMP_Dropdown.OptionData value)
        {
            a.Remove(value);

            // An emptied source list gets the placeholder back, so the next swap from it stops at
            // the placeholder check.
            if (a.Count <= 0)
            {
                a.Add(emptyOptionData);
            }
      
            // The Contains check keeps b free of duplicates, and the placeholder is dropped only
            // once a real entry has been added.
            if (!b.Contains(value))
            {
                b.Add(value);
                if (b.Contains(emptyOptionData))
                {
                    b.Remove(emptyOptionData);
                }
            }
        }




        #endregion
    }
}
