/*
 * Runs a main-menu shop shortcut. Its illustration shows the first locked extension that needs a
 * purchase, in the store's sorted order, or a default image when there is none. A notification
 * icon lights up while the last extension in that order differs from the ID saved under a
 * PlayerPrefs key. Refresh re-evaluates both whenever the store posts failure or last-seen
 * notifications. OnOpenExtensionScreen records the current last extension as seen and posts the
 * notification that makes every instance refresh.
 */
using System.Collections.Generic;
using TorsaNix.Analytics;
using TorsaNix.Foundation;
using TorsaNix.Store;
using DG.Tweening;
using LorvaTor;
using LorvaTor.ScreenModule;
using UnityEngine;
using UnityEngine.UI;

public class StoreAccessButton : MonoBehaviour
{
    // PlayerPrefs Keys
    public const string KLastSeenExtensionKey = "LastSeenExtension";

    [SerializeField] private GameObject _defaultIllustration;
    [SerializeField] private Transform _visualParentGameObject;
    [SerializeField] private Button _bigButton;
    [SerializeField] private Button _smallButton;
    [SerializeField] private GameObject _notificationIcon;

    /// <summary>
    /// The instantiated illustration and its extension ID are kept together, so RefreshUI can skip
    /// rebuilding when the same extension is still the one to show.
    /// </summary>
    private GameObject _instanciatedVisual;

    private StoreManager _storeManager;
    private string _instanciatedExtensionID;

    private void Start()
    {
        _storeManager = StoreManager.Instance;

        CoreApplication.Instance.NotificationCenter.AddObserver(this, "StoreManagerOnInitializeFailedNotification",
            OnShopUpdated);
        CoreApplication.Instance.NotificationCenter.AddObserver(this, "StoreManagerOnLastSeenUpdated",
            OnShopUpdated);
        CoreApplication.Instance.NotificationCenter.AddObserver(this, "StoreManagerOnLastSeenUpdated",
            OnShopUpdated);

        _bigButton.onClick.AddListener(OnClick);
        _smallButton.onClick.AddListener(OnClick);

        Refresh();
    }

    private void OnClick()
    {
        MonoSingleton<ScreenManager>.Instance.ChangeScreen(EScreen.Shop, EScreen.MainMenuScreen);
        GameExtension extToDisplay = GetExtensionToDisplay();
        // The analytics event gets the extension currently shown, or null when the default
        // illustration is up.
        AnalyticsEvents.LogShopStartEvent("titlescreen_shopcut", extToDisplay?.ID);
    }

    private void OnShopUpdated(Notification notif)
    {
        Refresh();
    }

    private void Refresh()
    {
        GameExtension extensionToDisplay = GetExtensionToDisplay();
        RefreshUI(extensionToDisplay);
    }

    private GameExtension GetExtensionToDisplay()
    {
        GameExtension lastPurchasableExtention = GetLastPurchasableExtention();
        return lastPurchasableExtention;
    }

    private void RefreshUI(GameExtension extension)
    {
        bool shouldDisplayDefaultIllustration = extension == null;
        UpdateDefaultIllustration(shouldDisplayDefaultIllustration);

        // Re-instantiates only when the extension ID changed. A repeated refresh for the same
        // extension keeps the existing visual.
        if (extension != null && _instanciatedExtensionID != extension.ID)
        {
            ReplaceTheIllustration(extension);
        }

        _notificationIcon.SetActive(HasUnseenNotification());
    }

    private void ReplaceTheIllustration(GameExtension extension)
    {
        RemoveThePreviousPrefabIfNecessary();

        // The extension must be a TMGameExtension, since its MainMenuIcon prefab is instantiated
        // under the visual parent.
        GameObject rewardPrefab = Instantiate((extension as TMGameExtension).MainMenuIcon, _visualParentGameObject);
        _instanciatedVisual = rewardPrefab;
        _instanciatedExtensionID = extension.ID;
    }

    private void UpdateDefaultIllustration(bool shouldBeDisplayed)
    {
        if (shouldBeDisplayed)
        {
            _defaultIllustration.SetActive(true);
            // Clearing the ID means that if an extension becomes purchasable again, even the same
            // one, its visual is rebuilt.
            _instanciatedExtensionID = null;
            RemoveThePreviousPrefabIfNecessary();
        }
        else
        {
            _defaultIllustration.SetActive(false);
        }
    }

    private void RemoveThePreviousPrefabIfNecessary()
    {
        if (_instanciatedVisual != null)
        {
            Destroy(_instanciatedVisual);
        }
    }

    public GameExtension GetLastPurchasableExtention()
    {
        // Returns the first match in the comparer's order: locked and requiring purchase. If none
        // matches, or the list is empty, it returns null.
        foreach (GameExtension extention in _storeManager.GetGameExtensionListAndSort(new TMGameExtension.Comparer()))
        {
            if (!extention.IsUnlocked() && extention.RequirePurchase())
                return extention;
        }

        return null;
    }

    public GameExtension GetLastAvailableExtention()
    {
        var listOfSortedExtension = _storeManager.GetGameExtensionListAndSort(new TMGameExtension.Comparer());
        if (listOfSortedExtension.Count > 0)
        {
            // The last element after sorting is treated as the newest extension. An empty list
            // gives null.
            return listOfSortedExtension[listOfSortedExtension.Count - 1];
        }

        return null;
    }

    public bool HasUnseenNotification()
    {
        string value = PlayerPrefs.GetString(KLastSeenExtensionKey, "");
        GameExtension last = GetLastAvailableExtention();
        // An empty saved value never equals an extension ID, so on a fresh install the icon shows
        // as soon as any extension exists.
        return last != null && value != last.ID;
    }

    public void OnOpenExtensionScreen()
    {
        GameExtension gameExtension = GetLastAvailableExtention();
        // Writes the key and posts the notification only when the seen ID actually changes, which
        // avoids redundant refreshes.
        if (gameExtension != null && PlayerPrefs.GetString(KLastSeenExtensionKey, "") != gameExtension.ID)
        {
            PlayerPrefs.SetString(KLastSeenExtensionKey, gameExtension.ID);
            CoreApplication.Instance.NotificationCenter.PostNotification(new StoreManagerOnLastSeenUpdated());
        }
    }
}
