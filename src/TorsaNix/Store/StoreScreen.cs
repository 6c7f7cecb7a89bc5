/*
 * Shows one game extension at a time with a banner, a description and a buy button, plus one tab
 * per extension when there is more than one. Awake builds the sorted extension list and the tabs,
 * and InitInfo or ChangeTab choose which extension is shown; each of these paths ends in
 * UpdateExtension, which rebuilds the view. While enabled, the screen listens for
 * StoreManagerProcessPurchaseNotification to log the purchase and refresh the buy button. The
 * static _previouslyDisplayedExtension makes sure a view event is logged only when the shown
 * extension changes.
 */
using TorsaNix.Analytics;
using TorsaNix.Foundation;
using TorsaNix.Store;
using I2.Loc;
using LorvaTor;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace TorsaNix.Store
{
    public class StoreScreen : BaseScreen
    {
        [SerializeField] private RectTransform _rootTabPart;
        [SerializeField] private RectTransform _rootExtensionPart;
        [SerializeField] private RectTransform _parentBanner;
        [SerializeField] private RectTransform _parentTab;
        [SerializeField] private TextMeshProUGUI _textDescription;
        [SerializeField] private Animator _animator;
        [SerializeField] private GameObject _restoreButtonGameObject;
        
        [Header("Buttons")]
        [SerializeField] private Button _restoreButton;
        [SerializeField] private Button _rulesButton;
        [SerializeField] private Button _buyButton;

        [Header("Buy button text")]
        [SerializeField] private string _buyableText;
        [SerializeField] private string _alreadyBoughtText;

        /// <summary>
        /// Key into _gameExtensions and _storeTabList. It must name an extension in the list, or
        /// UpdateExtension fails.
        /// </summary>
        private EGameExtension _extensionToShow;
        /// <summary>
        /// Static, so it outlives a single screen instance. Awake and the back button reset it to
        /// None, so the next visit logs a view again.
        /// </summary>
        private static EGameExtension _previouslyDisplayedExtension;
        private List<GameExtension> _gameExtensions;
        /// <summary>
        /// Blocks a second tab change while one is being applied.
        /// </summary>
        private bool _isChangingTab;

        /// <summary>
        /// Null when there is only one extension; UpdateExtension uses that to skip tab
        /// highlighting.
        /// </summary>
        private Dictionary<EGameExtension, StoreTab> _storeTabList;

        /// <summary>
        /// An EGameExtension argument preselects that extension. Any other value keeps the current
        /// choice, and the view is refreshed either way.
        /// </summary>
        public override void InitInfo(System.Object aInitInfo = null)
        {
            base.InitInfo(aInitInfo);

            if (aInitInfo is EGameExtension)
            {
                this._extensionToShow = (EGameExtension) aInitInfo;
            }
            
            UpdateExtension();
        }
        
        protected override void Awake()
        {
            base.Awake();

            this._restoreButtonGameObject.gameObject.SetActive(false);
            StoreManager storeManager = StoreManager.Instance;
            
            // A sorted copy, so tab order follows TMGameExtension.Comparer without reordering the
            // manager's list.
            _gameExtensions = storeManager.GetGameExtensionListAndSort(new TMGameExtension.Comparer());
            _previouslyDisplayedExtension = EGameExtension.None;

            // Defaults to the first extension after sorting. At least one extension must exist,
            // because reading index 0 throws otherwise.
            this._extensionToShow = ((TMGameExtension)_gameExtensions[0]).GameExtension;
            
            if (_gameExtensions.Count > 1)
            {
                _storeTabList = new Dictionary<EGameExtension, StoreTab>(_gameExtensions.Count);
                for (int i = 0; i < _gameExtensions.Count; i++)
                {
                    StoreTab tab = Instantiate<GameObject>(((TMGameExtension)_gameExtensions[i]).IconTab, _parentTab).GetComponent<StoreTab>();
                    _storeTabList.Add(((TMGameExtension)_gameExtensions[i]).GameExtension, tab);
                    // Copied into a loop-local variable so each listener captures its own
                    // extension. The for-loop variable i is shared across iterations, so capturing
                    // i would read its final value.
                    EGameExtension extensionTarget = ((TMGameExtension)_gameExtensions[i]).GameExtension;

                    tab.Button.onClick.AddListener(() => ChangeTab(extensionTarget));
                }
            }
            else
            {
                // With a single extension, the tab column is hidden and the extension panel is
                // moved left and widened by the column's width. For example, a 200-wide tab part
                // moves the panel 200 left and adds 200 to its width, so it fills the freed space.
                var nPos = _rootExtensionPart.anchoredPosition;
                nPos.x -= this._rootTabPart.sizeDelta.x;
                _rootExtensionPart.anchoredPosition = nPos;

                var nSize = _rootExtensionPart.sizeDelta;
                nSize.x += this._rootTabPart.sizeDelta.x;
                _rootExtensionPart.sizeDelta = nSize;
                this._rootTabPart.gameObject.SetActive(false);
            }
            
            UpdateExtension();
        }

        /// <summary>
        /// Paired with OnDisable, so purchase notifications reach the screen only while it is
        /// active.
        /// </summary>
        public void OnEnable()
        {
            CoreApplication.Instance.NotificationCenter.AddObserver(
                this, "StoreManagerProcessPurchaseNotification", OnExtensionPurchase);
        }
        
        public void OnDisable()
        {
            // Removes every registration for this screen at once.
            CoreApplication.Instance.NotificationCenter.RemoveObserver(this);
        }

        public override bool OnBackButtonClick()
        {
            _previouslyDisplayedExtension = EGameExtension.None;
            
            AnalyticsEvents.LogShopStopEvent();
            
            return base.OnBackButtonClick();
        }

        /// <summary>
        /// Looks up the extension by the notification's InAppID, so extension IDs must equal the
        /// ids StoreManager posts. The product must also be found, since its transaction id and
        /// receipt are logged.
        /// </summary>
        private void OnExtensionPurchase(Notification notif)
        {
            StoreManager storeManager = StoreManager.Instance;
            Product product;
            var purchasedNotification = (StoreManagerProcessPurchaseNotification)notif;
            GameExtension myextension = storeManager.GetExtension(purchasedNotification.InAppID);
            storeManager.GetProduct(myextension.GetIAPID(), out product);
            decimal productPrice = storeManager.GetExtensionPrice(myextension);
            string productCurrency = storeManager.GetExtensionCurrency(myextension);
            
            
            // The price is converted from decimal to float for analytics, which keeps only about
            // seven significant digits.
            AnalyticsEvents.LogShopItemPurchaseEvent(purchasedNotification.InAppID, (float)productPrice, productCurrency, 1, product.transactionID, product.receipt);
            
            
            UpdateExtension();
        }

        /// <summary>
        /// Deselects every tab and selects the current one, replaces all banner children with a new
        /// banner, and sets the description and the buy-button term from whether the extension can
        /// still be bought.
        /// </summary>
        private void UpdateExtension()
        {
            if (_storeTabList != null)
            {
                foreach (var pair in _storeTabList)
                {
                    pair.Value.DeSelect();
                }
                
                _storeTabList[_extensionToShow].Select();
            }
        
            TMGameExtension extensionToShow = (TMGameExtension)GetExtension(this._extensionToShow);
            
            // Walks the children backwards by index. Destroy takes effect at the end of the frame,
            // so the old banners stay in the hierarchy alongside the new one until then.
            for (int i = _parentBanner.childCount - 1; i >= 0; i--)
            {
                Destroy(_parentBanner.GetChild(i).gameObject);
            }

            Instantiate<GameObject>(extensionToShow.BannerImage, _parentBanner);
            _textDescription.text = LocalizationInterface.GetLocalizedText(extensionToShow.DescriptionLocalisationKey);
            
            _buyButton.GetComponentInChildren<Localize>().SetTerm(IsCurrentExtensionBuyable() ? _buyableText : _alreadyBoughtText);
            _buyButton.interactable = IsCurrentExtensionBuyable();
            
            //LogItemView
            if (_previouslyDisplayedExtension != _extensionToShow)
            {
                // Logged only when the shown extension differs from the last one logged, so a
                // refresh after a purchase or an InitInfo call does not log again.
                LogItemView(extensionToShow);
                _previouslyDisplayedExtension = _extensionToShow;
            }
        }

        /// <summary>
        /// Before the store is initialized, the price is 0 and the currency is empty, and those
        /// values are logged as they are.
        /// </summary>
        private void LogItemView(TMGameExtension gameExtension)
        {
            StoreManager storeManager = StoreManager.Instance;
            decimal extensionPrice    = storeManager.GetExtensionPrice(gameExtension);
            string extensionCurrency  = storeManager.GetExtensionCurrency(gameExtension);
            AnalyticsEvents.LogShopItemViewEvent(gameExtension.ID, (float)extensionPrice, extensionCurrency);
        }

        /// <summary>
        /// Puts the price string into the first placeholder of the current translation. When the
        /// platform shows no prices, or the extensions are not loaded, the Shop/BuyButtonNoPrice
        /// translation is used instead.
        /// </summary>
        public void UpdateBuyButtonText()
        {
            StoreManager storeManager = StoreManager.Instance;
            if(storeManager != null && storeManager.PlateformHasPrice() && this._gameExtensions != null)
            {
                Localize.MainTranslation = string.Format(Localize.MainTranslation,
                    storeManager.GetProductPriceString(GetExtension(this._extensionToShow).GetIAPID()));
            }
            else
            {
                Localize.MainTranslation =
                    I2.Loc.LocalizationManager.GetTranslation("Shop/BuyButtonNoPrice");
            }
        }

        /// <summary>
        /// Sets the target and refreshes at once through ReverseDone, which clears the guard. The
        /// guard therefore blocks only calls that arrive during that refresh.
        /// </summary>
        public void ChangeTab(EGameExtension target)
        {
            if (_isChangingTab)
                return;

            _isChangingTab = true;
            this._extensionToShow = target;

            ReverseDone();
        }

        public void ReverseDone()
        {
            UpdateExtension();
            _isChangingTab = false;
        }


        public void RestorePurchase()
        {
            StartCoroutine(RestorePurchaseInternal());
        }

        /// <summary>
        /// Disables the restore button for one second so repeated presses are absorbed; presses
        /// while it is disabled exit at once.
        /// </summary>
        private IEnumerator RestorePurchaseInternal()
        {
            if(!this._restoreButton.IsInteractable()) 
                yield break;
        
            this._restoreButton.interactable = false;
            StoreManager storeManager = StoreManager.Instance;
            yield return new WaitForSeconds(1.0f);
        
            this._restoreButton.interactable = true;
        }

        public void GoToRule()
        {
            // Passes the shown extension's RulesTabIndex as init info to the rules screen.
            ScreenManager.Instance.ChangeScreen(EScreen.RuleScreen, EScreen.Shop, EScreenTransition.DefaultTransition, true, null, ((TMGameExtension)GetExtension(_extensionToShow)).RulesTabIndex);
        }

        public void Buy()
        {
            StartCoroutine(BuyInternal());
        }

        /// <summary>
        /// Disables buying for one second after starting a purchase, then re-enables it only if the
        /// extension is still buyable. Any unlock arrives later through the notification that
        /// OnExtensionPurchase handles.
        /// </summary>
        private IEnumerator BuyInternal()
        {
            if(!IsCurrentExtensionBuyable() || !this._buyButton.IsInteractable())
                yield break;
           
            this._buyButton.interactable = false;
            var extension = GetExtension(this._extensionToShow);
            StoreManager.Instance.InitiatePurchase(extension.GetIAPID());
            // Wait for the purchase to complete.
            yield return new WaitForSeconds(1.0f);
            _buyButton.interactable = IsCurrentExtensionBuyable();
        }

        /// <summary>
        /// Buyable means not yet unlocked and requiring a purchase, so an extension that needs no
        /// purchase is never buyable.
        /// </summary>
        private bool IsCurrentExtensionBuyable()
        {
            TMGameExtension extensionToShow = (TMGameExtension)GetExtension(this._extensionToShow);
            return (!extensionToShow.IsUnlocked() && extensionToShow.RequirePurchase());
        }

        /// <summary>
        /// Finds an extension by its EGameExtension value and returns null when there is none.
        /// Callers here cast and dereference the result, so the value must be in the list.
        /// </summary>
        public GameExtension GetExtension(EGameExtension ext)
        {
            return this._gameExtensions.Find(x => ((TMGameExtension)x).GameExtension == ext);
        }
    }
}
