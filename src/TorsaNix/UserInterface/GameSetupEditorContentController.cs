/*
 * Drives a panel that edits game-setup cheat values while no game is running. Update runs every
 * frame. It hides every section while GameManager holds a Game. On the first frame with no game,
 * it calls Initialize, which copies the current values from DebugExperimentalCheats and
 * DebugGameSetupCheats into the toggles, card slots and corporation dropdowns. The public handlers
 * write the edited value back to those classes, and most of them then re-read it so the widgets
 * show what was stored. _isInitialized is cleared whenever a game is in progress, so the panel
 * re-reads the cheats after each game.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
public class GameSetupEditorContentController : MonoBehaviour
{
    [SerializeField] private GameObject _infoContainer = null;
    
    [Header("Is Human Replaced By AI")]
    [SerializeField] private GameObject _isHumanReplacedByAIContainer = null;
    
    [SerializeField] private ToggleButton _isHumanReplacedByAIToggleButton = null;
    [SerializeField] private GameObject _isHumanReplacedByAIWarning = null;
    
    [Header("Is Player Order Shuffled")]
    [SerializeField] private GameObject _isPlayerOrderShuffledContainer = null;
    
    [SerializeField] private ToggleButton _isPlayerOrderShuffledToggleButton = null;
    
    [Header("Initial Top Deck Project Cards")]
    [SerializeField] private GameObject _initialTopDeckProjectCardsContainer = null;
    
    [SerializeField] private TMP_InputField _initialTopDeckProjectCardsInputField = null;
    [SerializeField] private GameObject[] _initialTopDeckProjectCardsCardsContainers;
    [SerializeField] private TextMeshProUGUI[] _initialTopDeckProjectCardsCardsLabels;
    [SerializeField] private Button _initialTopDeckProjectCardsButton = null;
    
    [Header("Initial Top Deck Prelude Cards")]
    [SerializeField] private GameObject _initialTopDeckPreludeCardsContainer = null;
    
    [SerializeField] private TMP_InputField _initialTopDeckPreludeCardsInputField = null;
    [SerializeField] private GameObject[] _initialTopDeckPreludeCardsCardsContainers;
    [SerializeField] private TextMeshProUGUI[] _initialTopDeckPreludeCardsCardsLabels;
    [SerializeField] private Button _initialTopDeckPreludeCardsButton = null;

    [Header("Initial Corporations")]
    [SerializeField] private GameObject _initialCorporationsContainer = null;
    
    [SerializeField] private TMP_Dropdown[] _initialCorporationsDropDowns;

    /// <summary>
    /// True once Initialize has copied the cheat values into the widgets; reset while a game is
    /// running.
    /// </summary>
    private bool _isInitialized = false;
    
    private void Update()
    {
        bool gameInProgress = 
            (LorvaTor.MonoSingleton<GameManager>.Instance != null) && 
            (LorvaTor.MonoSingleton<GameManager>.Instance.Game != null);
        
        _infoContainer.SetActive(!gameInProgress);
        
        _isHumanReplacedByAIContainer.SetActive(!gameInProgress);

        _isPlayerOrderShuffledContainer.SetActive(!gameInProgress);

        _initialTopDeckProjectCardsContainer.SetActive(!gameInProgress);

        _initialTopDeckPreludeCardsContainer.SetActive(!gameInProgress);

        _initialCorporationsContainer.SetActive(!gameInProgress);
        
        // Resetting here makes the panel re-sync from the cheat classes the next time no game is
        // running.
        if (gameInProgress)
            _isInitialized = false;
        else if (!_isInitialized)
        {
            _isInitialized = true;
            Initialize();
        }
    }
    
    private void Initialize()
    {
        UpdateIsHumanReplacedByAI();
        
        UpdateIsPlayerOrderShuffled();
        
        UpdateInitialTopDeckProjectCards();
        UpdateInitialTopDeckPreludeCards();
        
        // Array.Sort orders the values by their underlying number, so dropdown index i is the i-th
        // smallest value. The +1/-1 offset in the corporation methods matches this order when the
        // values run consecutively from -1.
        ECorporationType[] corporationTypes = (ECorporationType[])Enum.GetValues(typeof(ECorporationType));
        Array.Sort(corporationTypes);

        foreach (TMP_Dropdown corporationDropDown in _initialCorporationsDropDowns)
        {
            // Clearing first keeps options from piling up, since Initialize can run again after
            // each game.
            corporationDropDown.ClearOptions();

            foreach (ECorporationType corporationType in corporationTypes)
                corporationDropDown.AddOptions(new List<string>{ corporationType.ToString() });
        }

        UpdateInitialCorporations();
    }
    
    #region Is Human Replaced By AI

    void UpdateIsHumanReplacedByAI()
    {
        // Both the toggle and the warning are driven from the stored flag, not from the toggle's
        // own state.
        _isHumanReplacedByAIToggleButton.IsOn = DebugExperimentalCheats.IsHumanReplacedByAI();
        
        _isHumanReplacedByAIWarning.SetActive(DebugExperimentalCheats.IsHumanReplacedByAI());
    }
    
    public void OnIsHumanReplacedByAIToggleButtonClicked()
    {
        // The toggle's IsOn after the click becomes the stored value, then both widgets are
        // re-read from storage.
        DebugExperimentalCheats.ToggleIsHumanReplacedByAI(_isHumanReplacedByAIToggleButton.IsOn);
        
        UpdateIsHumanReplacedByAI();
    }
    
    #endregion
    
    #region Is Player Order Shuffled
    
    void UpdateIsPlayerOrderShuffled()
    {
        _isPlayerOrderShuffledToggleButton.IsOn = DebugGameSetupCheats.IsPlayerOrderShuffled();
    }
    
    public void OnIsPlayerOrderShuffledToggleButtonClicked()
    {
        // Unlike the AI toggle, nothing is re-read from storage after this write.
        DebugGameSetupCheats.ToggleIsPlayerOrderShuffled(_isPlayerOrderShuffledToggleButton.IsOn);
    }
    
    #endregion
    
    #region Initial Top Deck Project Cards

    void UpdateInitialTopDeckProjectCards()
    {
        // Applying is possible only when the input field holds text.
        _initialTopDeckProjectCardsButton.interactable = !string.IsNullOrEmpty(_initialTopDeckProjectCardsInputField.text);
        
        // Every slot is hidden first, so slots left over from a longer earlier list do not stay
        // visible.
        foreach (GameObject cardsContainer in _initialTopDeckProjectCardsCardsContainers)
            cardsContainer.SetActive(false);
        
        for (int i = 0; i < DebugGameSetupCheats.initialTopDeckCards.Count; i++)
        {
            int cardId = DebugGameSetupCheats.initialTopDeckCards[i];
            
            // An id not found in the project card data set shows as "???" instead of a name.
            TM_CardData card = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.CardDataSet.GetCardById(cardId);
            
            // Ids beyond the slot count are skipped; with 5 stored ids and 3 slots, only the first
            // 3 show. The labels array is indexed in parallel, so it must be at least as long as
            // the containers array.
            if (i < _initialTopDeckProjectCardsCardsContainers.Length)
            {
                _initialTopDeckProjectCardsCardsContainers[i].SetActive(true);
                _initialTopDeckProjectCardsCardsLabels[i].text = ((card != null) ? card.GetLocalizedName(true) : "???");
            }
        }
    }

    public void OnInitialTopDeckProjectCardsChanged()
    {
        UpdateInitialTopDeckProjectCards();
    }

    public void OnInitialTopDeckProjectCardsButtonClicked()
    {
        // The raw text is handed over for SetInitialTopDeckCards to interpret. Clearing the field
        // afterwards disables the apply button on the refresh that follows.
        DebugGameSetupCheats.SetInitialTopDeckCards(_initialTopDeckProjectCardsInputField.text);

        _initialTopDeckProjectCardsInputField.text = "";

        UpdateInitialTopDeckProjectCards();
    }
    
    #endregion
    
    #region Initial Top Deck Prelude Cards

    void UpdateInitialTopDeckPreludeCards()
    {
        _initialTopDeckPreludeCardsButton.interactable = !string.IsNullOrEmpty(_initialTopDeckPreludeCardsInputField.text);
        
        foreach (GameObject cardsContainer in _initialTopDeckPreludeCardsCardsContainers)
            cardsContainer.SetActive(false);
        
        for (int i = 0; i < DebugGameSetupCheats.initialTopDeckPreludeCards.Count; i++)
        {
            int cardId = DebugGameSetupCheats.initialTopDeckPreludeCards[i];
            
            // Same layout as the project card list, but ids are looked up in the prelude card data
            // set.
            TM_CardData card = LorvaTor.MonoSingleton<GameManager>.Instance.DataSet.PreludePhaseCardDataSet.GetCardById(cardId);
            
            if (i < _initialTopDeckPreludeCardsCardsContainers.Length)
            {
                _initialTopDeckPreludeCardsCardsContainers[i].SetActive(true);
                _initialTopDeckPreludeCardsCardsLabels[i].text = ((card != null) ? card.GetLocalizedName(true) : "???");
            }
        }
    }

    public void OnInitialTopDeckPreludeCardsChanged()
    {
        UpdateInitialTopDeckPreludeCards();
    }

    public void OnInitialTopDeckPreludeCardsButtonClicked()
    {
        // Same apply, clear and refresh order as the project card button.
        DebugGameSetupCheats.SetInitialTopDeckPreludeCards(_initialTopDeckPreludeCardsInputField.text);

        _initialTopDeckPreludeCardsInputField.text = "";

        UpdateInitialTopDeckPreludeCards();
    }
    
    #endregion
    
    #region Initial Corporations

    private void UpdateInitialCorporations()
    {
        // Index i reads initialTopDeckCorporations[i], so that collection needs at least one entry
        // per dropdown; a stored value of 2 selects option 3.
        for (int i = 0; i < _initialCorporationsDropDowns.Length; i++)
            _initialCorporationsDropDowns[i].value = (int)DebugGameSetupCheats.initialTopDeckCorporations[i] + 1;
    }

    public void OnInitialCorporationsChanged(int playerId)
    {
        // playerId is 1-based: player 1 reads dropdown 0. Subtracting one undoes the display
        // offset, so option 0 stores (ECorporationType)(-1). The dropdowns are then re-read so
        // they show what was stored.
        DebugGameSetupCheats.SetInitialTopDeckCorporationForP1((ECorporationType)(_initialCorporationsDropDowns[playerId - 1].value - 1), playerId);

        UpdateInitialCorporations();
    }
    
    #endregion
}
}
