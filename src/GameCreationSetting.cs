/*
 * Base component for one row of the game creation settings, holding the shared parameters, the
 * lock view, the info popup and the shop link. The owning panel calls the public UpdateUI with the
 * parameters and callbacks. Subclasses override the protected UpdateUI to draw their own value,
 * and call OnSettingChanged after writing to _gameParameters. A null change callback puts the row
 * in read-only mode, which every subclass handler checks before acting. A row whose required
 * extension is not in production disables itself in Awake.
 */
using System;
using System.Linq;
using TorsaNix.Store;
using LorvaTor;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameCreationSetting : MonoBehaviour
{
    private Action _onChange;
    private Action _onInfoButtonClicked;
    protected OnlineGameParameters _gameParameters;
    private GameSettingsPanel _parentPanel;
    [SerializeField] private float opacityLocked = 0.5f;

    /// <summary>
    /// Edit mode depends only on whether a change callback was supplied, so passing null displays
    /// the settings without letting them change.
    /// </summary>
    protected bool IsEditMode => _onChange != null;

    protected bool IsExtensionUnlocked
    {
        get
        {
            if (extensionRequired != EGameExtension.None)
            {
                TMGameExtension ext = TMStoreManagerHelper.GetExtension(StoreManager.Instance, extensionRequired);
                return ext != null && ext.IsUnlocked();
            }
            return false;
        }
    }

    /// <summary>
    /// True when nothing is required; otherwise the store must know the extension and flag it as in
    /// production.
    /// </summary>
    protected bool IsExtensionProd
    {
        get
        {
            if (extensionRequired==EGameExtension.None)
            {
                return true;
            }
            return TMStoreManagerHelper.GetExtension(StoreManager.Instance, extensionRequired) != null
                && TMStoreManagerHelper.GetExtension(StoreManager.Instance, extensionRequired).IsProd;
        }
    }

    #region Info Popup

    [Header("Info Popup")]
    [SerializeField] private GameObject InfoPopup;
    [SerializeField] protected TextMeshProUGUI InfoPopupText;
    [SerializeField] private GameObject InfoIcon;
    [SerializeField] private GameObject CloseIcon;
    [SerializeField] private Button BtnInfo;

    #endregion

    #region Unlock

    [Header("Unlock")] 
    [SerializeField] private Button ShopButton;
    [SerializeField] protected EGameExtension extensionRequired;
    [SerializeField] protected CanvasGroup IconExtension;
    [SerializeField] private CanvasGroup PanelActive;
    [SerializeField] private CanvasGroup PanelInactive;

    #endregion

    [Header("Navigation")]
    [SerializeField] protected Button BtnNext;
    [SerializeField] protected Button BtnPrev;
    
    /// <summary>
    /// The parameters and callbacks are stored before the virtual UpdateUI runs, so overrides see
    /// the new values. The parent panel is assigned afterwards, so overrides still see the earlier
    /// one. The info popup is always closed on refresh.
    /// </summary>
    public void UpdateUI(OnlineGameParameters gameParameters, Action onChange, Action onInfoButtonClicked, GameSettingsPanel parentPanel)
    {
        _onChange = onChange;
        _onInfoButtonClicked = onInfoButtonClicked;
        _gameParameters = gameParameters;
        
        UpdateUI();

        if (InfoPopup != null)
        {
            InfoPopup.SetActive(false);
        }

        _parentPanel = parentPanel;
    }

    protected virtual void UpdateUI()
    {
        // A row with no required extension counts as not unlocked here; the result drives both the
        // lock panels and the extension icon.
        bool isExtensionUnlocked = extensionRequired != EGameExtension.None
            && TMStoreManagerHelper.GetExtension(StoreManager.Instance, extensionRequired) != null
            && TMStoreManagerHelper.GetExtension(StoreManager.Instance, extensionRequired).IsUnlocked();

        // The lock view applies only when both canvas groups are assigned. Outside edit mode the
        // row is always shown fully, since a read-only view has nothing to lock.
        if (PanelActive && PanelInactive)
        {
            if (isExtensionUnlocked || !IsEditMode)
            {
                PanelInactive?.gameObject.SetActive(false);
                PanelActive.alpha = 1;
                PanelActive.interactable = true;
            }
            else
            {
                PanelInactive.gameObject.SetActive(true);
                // Locked rows fade to opacityLocked (0.5 by default) and stop taking input.
                PanelActive.alpha = opacityLocked;
                PanelActive.interactable = false;
            }
        }

        if (IconExtension)
        {
            IconExtension.alpha = isExtensionUnlocked ? 1 : 0;
        }
    }

    public void CloseInfoPanel()
    {
        if (InfoPopup != null)
        {
            InfoPopup.SetActive(false);
        }
        
        if (InfoIcon != null)
        {
            InfoIcon.SetActive(true);
        }

        if (CloseIcon != null)
        {
            CloseIcon.SetActive(false);
        }
    }

    public void OpenInfoPanel()
    {
        if (InfoPopup != null)
        {
            InfoPopup.SetActive(true);
        }
        
        if (InfoIcon != null)
        {
            InfoIcon.SetActive(false);
        }

        if (CloseIcon != null)
        {
            CloseIcon.SetActive(true);
        }
    }

    protected void OnSettingChanged()
    {
        _onChange?.Invoke();
    }

    protected virtual void Awake()
    {
        // Disabling the object here hides a row whose extension is not in production; listeners
        // are wired only for rows that stay active.
        if(! IsExtensionProd)
        {
            gameObject.SetActive(false);
        }
        else
        {
            if (BtnInfo)
            {
                BtnInfo.onClick.AddListener(OnInfoButtonClick);
            }
            if (extensionRequired != EGameExtension.None && ShopButton)
            {
                ShopButton.onClick.AddListener(OnClickShop);
            }
        }
    }

    protected void OnClickShop()
    {
        CommunityHubScreen.HideCommunityHub();
        // Opens the shop from the last active screen and forwards the required extension as screen
        // data, then logs a shop start event with that extension's ID.
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(EScreen.Shop,
            MonoSingleton<ScreenManager>.Instance.GetActiveScreens().Last(),
            transition: EScreenTransition.DefaultTransition,
            dataToForward: extensionRequired);

        TorsaNix.Analytics.AnalyticsEvents.LogShopStartEvent("purchasable_item", TMStoreManagerHelper.GetExtension(StoreManager.Instance, extensionRequired).ID);
    }

    public void OnInfoButtonClick()
    {
        if (InfoPopup.activeSelf)
        {
            CloseInfoPanel();
        }
        else
        {
            // Asks the parent to reset the other rows' info panels first, so only this popup is
            // open afterwards.
            _parentPanel.ResetInfoPanels();
            OpenInfoPanel();
        }
    }
}
