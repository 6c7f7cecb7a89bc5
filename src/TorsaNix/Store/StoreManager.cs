/*
 * Sets up in-app purchasing and the list of game extensions, then passes store events on to the
 * rest of the app as notifications. Launch copies the serialized extension assets, picks a
 * purchasing module from the current platform type with its id-override table, hands that module
 * to Unity purchasing, and unlocks DLC the platform store already reports as owned. Unity later
 * calls back OnInitialized or OnInitializeFailed. Unlocks, purchase failures and initialization
 * results are posted through the shared NotificationCenter, so screens listen for them instead of
 * getting return values. Price and product lookups go through the store controller, which stays
 * null until OnInitialized runs, so before that they return empty strings or zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using LorvaTor.NordadexModule;
using LorvaTor.EltaVio;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.Purchasing.Security;
using UnityEngine.Serialization;

namespace TorsaNix.Store
{
    public class StoreManager : MonoBehaviour, IStoreListener
    {
        public const string m_debugModuleName = "StoreManager";

        /// <summary>
        /// Template assets. Launch instantiates a copy of each and keeps only the copies whose
        /// IsProd is true.
        /// </summary>
        [SerializeField]
        private GameExtension[] _extensionModel;

        [SerializeField] private FakeStoreUIMode _fakeStoreMode = FakeStoreUIMode.StandardUser;

        /// <summary>
        /// One serialized pair that maps a Unity IAP product id to the platform store's own app id.
        /// GetOverrideDictionary turns an array of these into a lookup for the purchasing module.
        /// </summary>
        [Serializable]
        struct StoreIdOverride
        { 
            public string UnityIAPId;
            /// <summary>
            /// FormerlySerializedAs keeps values that were saved under the field name SteamAppId.
            /// </summary>
            [FormerlySerializedAs("SteamAppId")] public string StoreAppId;
        }
        
        /// <summary>
        /// Launch reads only the array that matches the running platform type.
        /// </summary>
        [SerializeField] private StoreIdOverride[] steamIdOverrides;
        [SerializeField] private StoreIdOverride[] gogIdOverrides;
        [SerializeField] private StoreIdOverride[] epicIdOverrides;
        
        /// <summary>
        /// Null until Unity calls OnInitialized. InitiatePurchase, GetProduct and GetAllProduct
        /// check for that before using it.
        /// </summary>
        private IStoreController _controller;

        private IExtensionProvider _extensionsProvider;

        private ProductCatalog _catalog;
        private CrossPlatformValidator _crossPlatformValidator;

        private IStore _currentStore;

        /// <summary>
        /// Chosen in Launch from the platform type. It stays null when the type is none of STEAM,
        /// GOG or EPIC.
        /// </summary>
        private PurchasingModule _purchasingModule;

        /// <summary>
        /// Runtime copies of the extension assets, kept only when IsProd is true. It is null until
        /// Launch runs, so GetExtension and the sort helper need Launch to have run first.
        /// </summary>
        private List<GameExtension> _extensions;

        public static StoreManager Instance
        {
            // Resolved through the application delegate. If the delegate is not of that type, the
            // as cast yields null and reading StoreManager from it throws.
            get { return (CoreApplication.Instance.CoreApplicationDelegate as TerraformingMarsApplicationDelegate).StoreManager; }
        }

        public IStoreController StoreController
        {
            get { return _controller; }
        }

        public IExtensionProvider ExtensionProviderProvider
        {
            get { return _extensionsProvider; }
        }

        private bool _initialised;


        public bool Initialised
        {
            get { return _initialised; }
        }


        /// <summary>
        /// Must run once before any lookup. Initialised becomes true at the end, but Unity
        /// purchasing reports back asynchronously, so a true value does not mean the controller is
        /// ready yet.
        /// </summary>
        public void Launch()
        {
            _extensions = new List<GameExtension>(_extensionModel.Length);
            foreach (var extantion in _extensionModel)
            {
                var ext = Instantiate(extantion);
                // Triggers are subscribed on every copy, including non-production copies that are
                // then left out of the list.
                ext.SubscribeTriggers();
                if (ext.IsProd)
                    _extensions.Add(ext);
            }

            // Registered before any external purchase can be posted; the string equals
            // ExternalStorePurchaseNotification.Identifier.
            CoreApplication.Instance.NotificationCenter.AddObserver(
                this, "ExternalStorePurchaseNotification", ExternalStoreNotificationPurchase);

            _catalog = ProductCatalog.LoadDefaultCatalog();
            byte[] googleKey = null, appleKey = null;
            // The standard module singleton is requested here and the return value is discarded;
            // RestoreTransaction fetches it again later.
            StandardPurchasingModule.Instance();
            _crossPlatformValidator = new CrossPlatformValidator(googleKey, appleKey, Application.identifier);

            Queue<IPurchasingModule> storeList = new Queue<IPurchasingModule>();

            _purchasingModule = null;
            switch (PlatformManager.Instance.PlatformType)
            {
                case EPlatformType.STEAM:
                    _purchasingModule = new SteamPurchasingModule(GetOverrideDictionary(steamIdOverrides));
                    break;
                case EPlatformType.GOG:
                    _purchasingModule = new GOGPurchasingModule(GetOverrideDictionary(gogIdOverrides));
                    break;
                case EPlatformType.EPIC:
                    _purchasingModule = new EpicPurchasingModule(GetOverrideDictionary(epicIdOverrides));
                    break;
            }
            
            storeList.Enqueue(_purchasingModule);

            GalterixLogger.Info(m_debugModuleName, "Initializing Unity purchasing");

            // The queue holds one module. Dequeue takes it as the primary module, and ToArray then
            // passes an empty array of extra modules, since nothing is left in the queue.
            var builder = ConfigurationBuilder.Instance(storeList.Dequeue(), storeList.ToArray());
            // The catalog's products must be added to the builder before Initialize, which reads
            // the builder.
            IAPConfigurationHelper.PopulateConfigurationBuilder(ref builder, _catalog);
            UnityPurchasing.Initialize(this, builder);

            // Runs straight after Initialize without waiting for OnInitialized, because it reads
            // ownership from the platform module's store, not from the Unity controller.
            LoadLocalReceipt();
             
            _initialised = true;
        }

        /// <summary>
        /// Unlocks DLC that is already owned by intersecting the store's purchased ids with catalog
        /// product ids. For example, if the store reports A and B and the catalog holds B and C,
        /// only B is unlocked. EPIC ownership loads asynchronously, so that branch defers to a
        /// coroutine.
        /// </summary>
        void LoadLocalReceipt()
        {
            // A HashSet merges duplicate ids and makes each Contains check cheap while the catalog
            // is scanned.
            HashSet<string> inAppPurchasedList = new HashSet<string>();
            switch (PlatformManager.Instance.PlatformType)
            {
                case EPlatformType.STEAM:
                case EPlatformType.GOG:
                    if (_purchasingModule != null) inAppPurchasedList.UnionWith(_purchasingModule.Store.GetPurchasedDLC());
                    GalterixLogger.Info(m_debugModuleName, "loaded DLC notif for platform : " + _purchasingModule.Store.PlatformName);
                    foreach (var product in _catalog.allProducts)
                    {
                        if (inAppPurchasedList.Contains(product.id))
                            UnlockInAPP(product.id);
                    }

                    break;
                
                case EPlatformType.EPIC:
                    // The set is passed in empty and filled inside the coroutine once the store's
                    // catalog is ready.
                    StartCoroutine(OnEpicStoreIsInitialise(inAppPurchasedList));
                    GalterixLogger.Info(m_debugModuleName, "loaded DLC notif for platform : " + _purchasingModule.Store.PlatformName);
                    break;
            }
        } 

        /// <summary>
        /// Unity callback on success. From here on, InitiatePurchase, GetProduct and the price
        /// helpers use real product data.
        /// </summary>
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            GalterixLogger.Info(m_debugModuleName, "Unity IAP is ready to make purchase " + controller);
            _controller = controller;
            _extensionsProvider = extensions;
            
            CoreApplication.Instance.NotificationCenter.PostNotification(
                new StoreManagerOnInitializedNotification());
        }


    /// <summary>
    /// The controller stays null in this case, so later InitiatePurchase calls post a failure
    /// notification instead of buying.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error) 
        {
            GalterixLogger.Error(m_debugModuleName, "Purchasing failed to initialize. Reason: " + error);
            CoreApplication.Instance.NotificationCenter.PostNotification(new StoreManagerOnInitializeFailedNotification(error));
        }


        /// <summary>
        /// Hands the id to Unity and then posts StoreManagerInitiatePurchaseNotification; Unity
        /// reports the outcome later through OnPurchaseFailed or ProcessPurchase. Before
        /// initialization it posts a failure with a null product, so observers of that notification
        /// must accept a null Product.
        /// </summary>
        public void InitiatePurchase(string productID)
        {
            if (_controller == null)
            {
                GalterixLogger.Error(m_debugModuleName, "Purchase failed because Purchasing was not initialized correctly - TorsaNix/StoreManager");
                CoreApplication.Instance.NotificationCenter.PostNotification(
                    new StoreManagerOnPurchaseFailedNotification(null, PurchaseFailureReason.Unknown));

                return;
            }
            
            _controller.InitiatePurchase(productID);
            CoreApplication.Instance.NotificationCenter.PostNotification(
                new StoreManagerInitiatePurchaseNotification(productID));
        }

        /// <summary>
        /// Returns Complete so Unity treats the transaction as finished. No unlock happens here:
        /// within this class, UnlockInAPP is reached only from the platform-ownership scans.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            GalterixLogger.Info(m_debugModuleName,e.ToString());
            return PurchaseProcessingResult.Complete;
        }

        /// <summary>
        /// Re-reads the full owned set, not just the new item. Every owned catalog product is
        /// unlocked again, so a StoreManagerProcessPurchaseNotification is posted for each one,
        /// including products unlocked earlier.
        /// </summary>
        private void ExternalStoreNotificationPurchase(Notification notification)
        {
            HashSet<string> inAppPurchasedList = new HashSet<string>();
            inAppPurchasedList.UnionWith(_purchasingModule.Store.GetPurchasedDLC());
            GalterixLogger.Info(m_debugModuleName, "purchase DLC notif received on platform : " + _purchasingModule.Store.PlatformName);
            foreach (var product in _catalog.allProducts)
            {
                if (inAppPurchasedList.Contains(product.id))
                    UnlockInAPP(product.id);
            }
        }

        /// <summary>
        /// Stores a receipt in PlayerPrefs only when it is not blank. Callers in this class pass
        /// none, so only the notification is posted.
        /// </summary>
        private void UnlockInAPP(string productID, string recept = null)
        {
            GalterixLogger.Info(m_debugModuleName, "UNLOCKED DLC WITH PRODUCT ID : " + productID);
            if (!string.IsNullOrWhiteSpace(recept))
              PlayerPrefs.SetString(GetPlayerPrefKey(productID), recept);
            CoreApplication.Instance.NotificationCenter.PostNotification(new StoreManagerProcessPurchaseNotification(productID));
        }

        /// <summary>
        /// Unity callback for a failed purchase. It forwards the product and the reason to
        /// observers.
        /// </summary>
        public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
        {
            GalterixLogger.Warning(m_debugModuleName, $"FAILED UNLOCKED DLC WITH DEFINITION ID : {i.definition.id}  product {i} reason {p}");
            CoreApplication.Instance.NotificationCenter.PostNotification(
                new StoreManagerOnPurchaseFailedNotification(i, p));
        }

        /// <summary>
        /// Searches the loaded catalog, not the controller, so it works before Unity finishes
        /// initializing. It needs Launch to have loaded _catalog first.
        /// </summary>
        public bool HasProductInCatalog(string productID)
        {
            foreach (var product in _catalog.allProducts)
            {
                if (product.id == productID)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false, with product left null, when the controller or its products are missing,
        /// the id is null or empty, or the controller does not know the id.
        /// </summary>
        public bool GetProduct(string productID, out Product product)
        {
            product = null;
            if (_controller?.products != null && !String.IsNullOrEmpty(productID))
            {
                product = _controller.products.WithID(productID);
                return product != null;
            }

            return false;
        }

        /// <summary>
        /// Clears the caller's list first, so the list ends up empty before initialization.
        /// </summary>
        public void GetAllProduct(IList<Product> productList)
        {
            productList.Clear();
            if (_controller?.products != null)
            {
                foreach (var product in _controller.products.all)
                {
                    productList.Add(product);
                }
            }
 
        }

        public void RestoreTransaction()
        {
            AppStore store = StandardPurchasingModule.Instance().appStore;
            GalterixLogger.Info(m_debugModuleName, $"{StandardPurchasingModule.Instance().appStore} Module initialized");
        }

        /// <summary>
        /// For example, product dlc1 with application identifier app gives
        /// SDK-StoreManager-app-dlc1, so receipts are kept per application and per product.
        /// </summary>
        private string GetPlayerPrefKey(string productID)
        {
            return "SDK-StoreManager-" + Application.identifier + "-" + productID;
        }

        /// <summary>
        /// Returns the live list, not a copy; changing it changes the manager's own state.
        /// </summary>
        public List<GameExtension> GetExtensions()
        {
            return _extensions;
        }

        /// <summary>
        /// Linear search by ID that returns the first match, or null when none matches.
        /// </summary>
        public GameExtension GetExtension(string id)
        {
            for (int i = 0; i < _extensions.Count; i++)
            {
                if (_extensions[i].ID == id)
                    return _extensions[i];
            }

            return null;
        }

        /// <summary>
        /// Sorts a shallow copy, so the manager's own order stays unchanged.
        /// </summary>
        public List<GameExtension> GetGameExtensionListAndSort(IComparer<GameExtension> comparer)
        {
            var extensions = new List<GameExtension>(this._extensions);
            extensions.Sort(comparer);
            return extensions;
        }

        /// <summary>
        /// Returns true when no platform module exists. It returns false only when the module's
        /// store reports the platform name compared here.
        /// </summary>
        public bool PlateformHasPrice()
        {
            if (_purchasingModule != null)
            {
                return _purchasingModule.Store.PlatformName != "GOG";
            }

            return true;
        }

        /// <summary>
        /// For an unknown id, or before initialization, it returns an empty string.
        /// </summary>
        public string GetProductPriceString(string iapID)
        {
            if (!GetProduct(iapID, out var product))
            {
                return "";
            }
            else
            {
                return product.metadata.localizedPriceString;
            }
        }

        /// <summary>
        /// Returns 0 when the product is missing, so a missing product cannot be told apart from a
        /// zero price here.
        /// </summary>
        public decimal GetProductPrice(string iapID)
        {
            if (!GetProduct(iapID, out var product))
            {
                return 0.0m;
            }
            else
            {
                return product.metadata.localizedPrice;
            }
        }

        /// <summary>
        /// Returns the ISO currency code, or an empty string when the product is missing.
        /// </summary>
        public string GetProductCurrency(string iapID)
        {
            if (!GetProduct(iapID, out var product))
            {
                return "";
            }
            else
            {
                return product.metadata.isoCurrencyCode;
            }
        }

        /// <summary>
        /// Maps the extension to its IAP id and delegates; the two methods below follow the same
        /// pattern.
        /// </summary>
        public string GetExtensionPriceString(GameExtension extension)
        {
            string iapID = extension.GetIAPID();
            return GetProductPriceString(iapID);
        }

        public decimal GetExtensionPrice(GameExtension extension)
        {
            string iapID = extension.GetIAPID();
            return GetProductPrice(iapID);
        }
        
        public string GetExtensionCurrency(GameExtension extension)
        {
            string iapID = extension.GetIAPID();
            return GetProductCurrency(iapID);
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each UnityIAPId may appear only once per
        /// array.
        /// </summary>
        private Dictionary<string, string> GetOverrideDictionary(StoreIdOverride[] aStoreIdOverrides)
        {
            Dictionary<string, string> dico = new Dictionary<string, string>();
            foreach (var storeIdOverride in aStoreIdOverrides)
                dico.Add(storeIdOverride.UnityIAPId, storeIdOverride.StoreAppId);

            GalterixTester.Test(steamIdOverrides.Length != 0, GalterixLogger.Severity.Warning, m_debugModuleName, "There are no steam id override listed");
            return dico;
        }

        /// <summary>
        /// Waits frame by frame until the store's catalog is ready, then waits for GetOwnership to
        /// finish before reading owned DLC, so ownership is never read before it is loaded. The
        /// cast needs the module's store to be an EpicStore, which holds when the coroutine is
        /// started from the EPIC branch.
        /// </summary>
        private System.Collections.IEnumerator OnEpicStoreIsInitialise(HashSet<string> inAppPurchasedList)
        {
            var store = (EpicStore)_purchasingModule.Store;
            yield return new WaitUntil(() => store.IsCatalogInitDone);
            yield return store.GetOwnership();
            if (_purchasingModule != null) inAppPurchasedList.UnionWith(_purchasingModule.Store.GetPurchasedDLC());
            foreach (var product in _catalog.allProducts)
            {
                if (inAppPurchasedList.Contains(product.id))
                    UnlockInAPP(product.id);
            }
            yield break;
        }
    }
}
