/*
 * Unity IAP store backed by Steamworks that treats each DLC of the running app as a non-consumable
 * product. RetrieveProducts queries the public Steam appdetails endpoint once per DLC, and one
 * coroutine per request adds to the product list, which is reported when the last request
 * finishes. A purchase opens the Steam overlay store page, or the web store when the overlay is
 * off. Success is decided afterwards from Steam's purchase time, when the overlay toggles or a DLC
 * installs. CheckForPurchaseUpdate posts a notification for each purchased DLC on initialise,
 * focus change and overlay change.
 */
using TorsaNix.Foundation;
using TorsaNix.Utils;
using MiniJSON;
using Steamworks;
using Steamworks.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

namespace TorsaNix.Store
{
    public class SteamStore : Store
    {
        /// <summary>
        /// Filled by the OnMetadata coroutines and handed to the callback once m_dlcLeftToLoad
        /// returns to zero; each RetrieveProducts call replaces it.
        /// </summary>
        protected List<ProductDescription> m_producList;

        public override void FinishTransaction(ProductDefinition product, string transactionId)
        {
            // Steam purchases leave no transaction to close, so this always throws
            // NotSupportedException.
            throw new System.NotSupportedException("Not supported by Steam");
        }

        public override void Initialize(IStoreCallback callback)
        {
            PlatformName = "Steam";
            // SteamManager.Instance casts the configured platform. When it is null, purchasing is
            // reported unavailable and no callback is kept.
            if(SteamManager.Instance != null)
            {
                m_callback = callback;
                // Installing any DLC while a purchase is pending reports that pending product as
                // bought.
                SteamApps.OnDlcInstalled += OnDlcInstalled;
                CheckForPurchaseUpdate();
            }
            else
            {
                callback.OnSetupFailed(InitializationFailureReason.PurchasingUnavailable);
            }
        }

        public override void Purchase(ProductDefinition product, string developerPayload)
        {
            // IDs missing from the override map become the default AppId, whose value is 0.
            var appId = ToAppId(product.storeSpecificId);

            if(SteamUtils.IsOverlayEnabled)
            {
                SteamFriends.OpenStoreOverlay(appId);
                // Remembered so that the overlay and DLC-install handlers know which product to
                // report.
                m_currentPurchaseData = product;
                SteamFriends.OnGameOverlayActivated += OnGameOverlayActivated;
            }
            else
            {
                // With the overlay disabled, only the web store page opens and no pending product
                // is stored, so nothing reaches the callback from this path.
                Application.OpenURL("https://store.steampowered.com/app/" + UnityWebRequest.EscapeURL(appId.ToString()));
            }
        }

        public override void RetrieveProducts(System.Collections.ObjectModel.ReadOnlyCollection<ProductDefinition> products)
        {
            GalterixLogger.Info(DebugModule, "Retrieving products");
            
            // When offline, an empty list is reported at once, but the method still goes on to
            // issue the requests.
            if(Application.internetReachability == NetworkReachability.NotReachable)
                m_callback.OnProductsRetrieved(new List<ProductDescription>());
            
            m_producList = new List<ProductDescription>();
            m_dlcLeftToLoad = 0;

            var dlcs = SteamApps.DlcInformation();


            foreach(var dlc in dlcs)
            {
                var webRequest = UnityWebRequest.Get("https://store.steampowered.com/api/appdetails?appids=" + dlc.AppId.Value.ToString());
                webRequest.SetRequestHeader("Accept", "application/json");

                // The counter rises before StartCoroutine, and each coroutine yields on
                // SendWebRequest before it decrements, so the count cannot reach zero until every
                // request in this loop is counted. With three DLCs it climbs to 3, and the third
                // completed response triggers the report.
                m_dlcLeftToLoad++;
                StartCoroutine(OnMetadata(dlc.AppId.Value.ToString(), webRequest));
            }
        }
        
        private void OnDlcInstalled(AppId obj)
        {
            if(m_currentPurchaseData == null)
            {
                return;
            }
            // The installed AppId is not compared with the pending product; any install reports
            // it.
            m_callback.OnPurchaseSucceeded(m_currentPurchaseData.storeSpecificId, m_kDefaultReceipt, m_kDefaultReceipt);
        }

        public override List<string> GetPurchasedDLC()
        {
            List<string> purchassedDLCs = new List<string>();
            if(SteamManager.Instance.IsValid)
            {
                var dlcs = SteamApps.DlcInformation();
                foreach(var dlc in dlcs)
                {
                    // A DLC counts only when it is both bought and installed, and it is returned
                    // under its UIAP ID rather than its Steam AppId.
                    if(IsAppPurchassed(dlc.AppId) && IsAppActiveAndEnable(dlc.AppId))
                    {
                        string uiapID = GetUIAPIDFromStoreID(dlc.AppId.ToString());
                        purchassedDLCs.Add(uiapID);
                    }
                }

                foreach(var element in purchassedDLCs)
                {
                    GalterixLogger.Info(DebugModule, "GetPurchassedDLC => " + element);
                }
            }
            else
            {
                GalterixLogger.Warning(DebugModule, "Steam Is Not Initialised");
            }

            return purchassedDLCs;
        }
        
        /// <summary>
        /// Runs on every overlay toggle, whatever the active flag says. The pending product is
        /// settled on the first toggle after the purchase starts: success if Steam reports a
        /// purchase time, otherwise a failure with reason Unknown.
        /// </summary>
        private void OnGameOverlayActivated(bool active)
        {
            if(m_currentPurchaseData != null)
            {
                if(IsAppPurchassed(ToAppId(m_currentPurchaseData.storeSpecificId)))
                {
                    m_callback.OnPurchaseSucceeded(m_currentPurchaseData.storeSpecificId, m_kDefaultReceipt, m_kDefaultReceipt);
                }
                else
                {
                    m_callback.OnPurchaseFailed(new PurchaseFailureDescription(m_currentPurchaseData.storeSpecificId, PurchaseFailureReason.Unknown, m_kDefaultReceipt));
                }

                m_currentPurchaseData = null;
            }

            CheckForPurchaseUpdate();
        }

        public bool IsAppPurchassed(AppId appId)
        {
            var time = SteamApps.PurchaseTime(appId);
            GalterixLogger.Info(DebugModule, $"Checking {appId} time : {time}");
            // Any purchase time after the Unix epoch counts as purchased; a time at or before the
            // epoch returns false.
            return time > new System.DateTime(1970, 01, 01, 00, 00, 00, 000);
        }

        public bool IsAppActiveAndEnable(AppId appId)
        {
            return SteamApps.IsDlcInstalled(appId);
        }

        public bool IsAppPurchassed(string appId)
        {
            return IsAppPurchassed(ToAppId(appId));
        }

        public bool IsAppActiveAndEnable(string appId)
        {
            return IsAppActiveAndEnable(ToAppId(appId));
        }

        private void OnApplicationFocus(bool focus)
        {
            // Every focus change, gained or lost, rescans purchases.
            CheckForPurchaseUpdate();
        }

        private void CheckForPurchaseUpdate()
        {
            //I know, But we absolutly want to avoid creating a CoreApplication instance at this point
            if(CoreApplication.HasInstance)
            {
                GalterixLogger.Info(DebugModule, "Checking for purchased DLCs");

                var dlcs = SteamApps.DlcInformation();

                foreach(var dlc in dlcs)
                {
                    GalterixLogger.Info(DebugModule, "Checking " + dlc.AppId);

                    if(IsAppPurchassed(dlc.AppId))
                    {
                        GalterixLogger.Info(DebugModule, dlc.AppId + " is purchased");
                        // Posts one notification per purchased DLC, so three owned DLCs post three
                        // notifications on each scan.
                        CoreApplication.Instance.NotificationCenter.PostNotification(new ExternalStorePurchaseNotification());
                    }
                }
            }
            else
            {
                GalterixLogger.Warning(DebugModule, "Steam Is Not Initialised");
            }
        }
        
        private AppId ToAppId(string id)
        {
            if(m_storeIDOverrides.ContainsKey(id))
            {
                // The override value must parse as a uint; a non-numeric value makes uint.Parse
                // throw.
                return new AppId { Value = uint.Parse(m_storeIDOverrides.FirstOrDefault(x => x.Key == id).Value) };
            }
            return default(AppId);
        }

        private IEnumerator OnMetadata(string dlcID, UnityWebRequest webRequest)
        {
            yield return webRequest.SendWebRequest();

            try
            {
                // Transport and HTTP errors are thrown into the catch below so that the counter is
                // still decremented.
                if(webRequest.isNetworkError || webRequest.isHttpError)
                {
                    throw new System.Exception(webRequest.error);
                }

                string uiapID = GetUIAPIDFromStoreID(dlcID);

                System.Collections.Generic.Dictionary<string, object> raw = MiniJSON.Json.Deserialize(webRequest.downloadHandler.text) as System.Collections.Generic.Dictionary<string, object>;
                // The response is keyed by the requested app ID. Each entry carries a success flag
                // and, when that flag is true, a data object. A missing key or a wrong type throws
                // and is logged below.
                if((bool)((System.Collections.Generic.Dictionary<string, object>)raw[dlcID])["success"])
                {
                    System.Collections.Generic.Dictionary<string, object> metaData =
                    ((System.Collections.Generic.Dictionary<string, object>)raw[dlcID])["data"] as System.Collections.Generic.Dictionary<string, object>;

                    // Default metadata with placeholder price strings and a zero price, kept when
                    // the DLC has no price_overview.
                    ProductMetadata metadata = new ProductMetadata(
                        "???",
                        metaData["name"] as string,
                        metaData["short_description"] as string,
                        "?",
                        System.Convert.ToDecimal(0) * 0.01m);

                    if(metaData.ContainsKey("price_overview"))
                    {
                        System.Collections.Generic.Dictionary<string, object> priceInfo =
                        metaData["price_overview"] as System.Collections.Generic.Dictionary<string, object>;

                        // final is scaled by 0.01, so a final of 1499 becomes 14.99m.
                        metadata = new ProductMetadata(
                            priceInfo["final_formatted"] as string,
                            metaData["name"] as string,
                            metaData["short_description"] as string,
                            priceInfo["currency"] as string,
                            System.Convert.ToDecimal((long)priceInfo["final"]) * 0.01m);
                    }

                    var product = new ProductDescription(
                        uiapID,
                        metadata,
                        m_kDefaultReceipt,
                        null,
                        ProductType.NonConsumable);

                    m_producList.Add(product);
                }
                else
                {
                    GalterixLogger.Error(DebugModule, "Dlc " + dlcID + " is not available on steam.");
                }
            }
            catch(System.Exception e)
            {
                GalterixLogger.Error(DebugModule, e.ToString());
            }

            // Reached both on success and after any caught failure, so a failing DLC is simply
            // left out of the reported list.
            m_dlcLeftToLoad--;
            if(m_dlcLeftToLoad == 0)
            {
                m_callback.OnProductsRetrieved(m_producList);
            }
        }
    }
}
