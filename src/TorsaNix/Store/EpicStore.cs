#if UNITY_EDITOR_WIN || UNITY_STANDALONE_WIN

using System.Collections.Generic;

using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.Purchasing.Security;

using Epic.OnlineServices.Ecom;
using System.Collections.ObjectModel;
using UnityEngine;
using System.Collections;
using TorsaNix.Utils;
using Epic.OnlineServices;
using System.Globalization;
using System;

using Debug = UnityEngine.Debug;
namespace TorsaNix.Store
{
	public class EpicStore : Store
	{
        #region ATTRIBUTES

        // Default link if no product referenced
        private string TFMItemUrl = "https://www.epicgames.com/p/terraforming-mars-18c3ad";
        private string preludeUrl = "https://www.epicgames.com/p/terraforming-mars-prelude-d4367f";
        private string hellasElysiumUrl = "https://www.epicgames.com/p/terraforming-mars-hellas-and-elysium-f5cf6b";

        // Use for the Ownership of DLC
        private string preludeItemID = "<PRELUDE_CATALOG_ITEM_ID>";
        private string hellasElysiumItemID = "<HELLAS_ELYSIUM_CATALOG_ITEM_ID>";

        EcomInterface m_ecomInterface = null;

        List<ProductDefinition> retrievedProduct;

        private List<string> m_purchasedDLC;
        private List<string> m_catalogItemID = null;

        private bool m_getOwnershipIsDone = false;
        private bool m_getCatalogItemIdIsDone = false;
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Getter if the retrieval of catalog Item Id is done 
        /// </summary>
        public bool IsCatalogInitDone
        {
            get { return m_getCatalogItemIdIsDone; }
        }
        #endregion

        #region GETTER / SETTER

        public override void FinishTransaction(ProductDefinition product, string transactionId)
        {
            throw new System.NotSupportedException("Not supported by Epic");
        }
        #endregion


        #region PUBLIC

        /// <summary>
        /// Initialize the Epic Store with the given callback
        /// </summary>
        /// <param name="callback"></param>
        public override void Initialize(IStoreCallback callback)
        {
            PlatformName = "Epic";

            // If the EpicManager instance exist and if the initialization is done then the store is ready
            if (EpicManager.Instance != null && EpicManager.Instance.PlatformInitialize)
            {
                GalterixLogger.Info(DebugModule, "Epic Store Initialization SUCCESS");

                // Get the Epic ecom interface
                m_ecomInterface = EpicManager.PlatformInterface.GetEcomInterface();

                // Create a new list of Productdefinition to stored every Product given by OnRetrieveProduct
                retrievedProduct = new List<ProductDefinition>();
                // Copy the IStoreCallback given by the application
                m_callback = callback;
            }
            else
            {
                callback.OnSetupFailed(InitializationFailureReason.PurchasingUnavailable);
                GalterixLogger.Error(DebugModule, "Epic Store Initialization FAILLED");
            }
        }

        /// <summary>
        /// Purchase a product to the Epic store 
        /// </summary>
        /// <param name="product"></param>
        /// <param name="developerPayload"></param>
        public override void Purchase(ProductDefinition product, string developerPayload)
        {
            GalterixLogger.Info(DebugModule, "Epic Store Purchase : " + product.id);
            CheckoutOptions checkoutOptions = new CheckoutOptions
            {
                Entries = new CheckoutEntry[] { new CheckoutEntry() { OfferId = m_storeIDOverrides[product.storeSpecificId] } },
                LocalUserId = EpicManager.Instance.EpicUser.AccountId
            };

            m_ecomInterface.Checkout(checkoutOptions, product.storeSpecificId, OnCheckoutCompletion);
        }

        /// <summary>
        /// Callback upon Checkout completion
        /// Will either open up the related store page to perform the checkout action, or present the device’s native purchasing confirmation UI
        /// </summary>
        /// <param name="data">Contains the ResultCode returned by the Ecom system</param>
        public void OnCheckoutCompletion(CheckoutCallbackInfo data)
        {
            string productId = (string)data.ClientData;
            if (data.ResultCode == Result.Success)
            {
                GalterixLogger.Info(DebugModule, "Purchase " + productId + " with SUCCESS");
            }
            else if (Common.IsOperationComplete(data.ResultCode))
            {
                if (data.ResultCode == Result.EcomCheckoutLoadError || data.ResultCode == Result.NotConfigured)
                {
                    string url;
                    switch (productId)
                    {
                        case "Prelude":
                            url = preludeUrl;
                            break;
                        case "HellasElysium":
                            url = hellasElysiumUrl;
                            break;
                        default:
                            url = this.TFMItemUrl;
                            GalterixLogger.Error(DebugModule, "Unknow product : " + productId);
                            break;
                    }
                    Application.OpenURL(url);
                }
                else
                {
                    GalterixLogger.Error(DebugModule, String.Format("Purchase  {0} FAILED : {1}", productId, data.ResultCode));
                }
            }
        }

        /// <summary>
        /// Retrieve product from the store 
        /// </summary>
        /// <param name="products"></param>
        public override void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products)
        {
            StartCoroutine(Async_OnRetrieveProducts(products));
        }


        private IEnumerator Async_OnRetrieveProducts(ReadOnlyCollection<ProductDefinition> products)
        {
            GalterixLogger.Info(DebugModule, "Epic Store start coroutine for retrieve products");

            // Wait until the user is logged on Epic Online Services to send the request Query Offer
            yield return new WaitUntil(() => EpicManager.Instance.EpicUser.IsLogged);

            // Query info about the offer Catalog to get Product Information 
            QueryOffersOptions queryOffersOptions = new QueryOffersOptions()
            {
                LocalUserId = EpicManager.Instance.EpicUser.AccountId
            };

            m_ecomInterface.QueryOffers(
                queryOffersOptions,
                products,
                OnQueryOffer);
        }

        /// <summary>
        /// Callback upon Query Offer response
        /// </summary>
        /// <param name="queryOffersCallbackInfo"></param>
        private void OnQueryOffer(QueryOffersCallbackInfo queryOffersCallbackInfo)
        {
            // Parse all available Product
            List<ProductDescription> availableProductsList = new List<ProductDescription>();

            ReadOnlyCollection<ProductDefinition> products = (ReadOnlyCollection<ProductDefinition>)queryOffersCallbackInfo.ClientData;
            if (queryOffersCallbackInfo.ResultCode == Result.Success)
            {
                // Function used to get catalog item ID of product given ason owner
                GetOfferCountOptions getOfferCountOptions = new GetOfferCountOptions()
                {
                    LocalUserId = EpicManager.Instance.EpicUser.AccountId,
                };

                m_catalogItemID = new();

                uint resultCount = m_ecomInterface.GetOfferCount(getOfferCountOptions);
                GalterixLogger.Info(DebugModule, String.Format("Querry offer retrieve with SUCCESS : {0} offers found", resultCount));

                // Construct the ProductDescription of each product found 
                foreach (ProductDefinition product in products)
                {
                    //Getting Offer Data about the product
                    CopyOfferByIdOptions copyOfferByIdOptions = new CopyOfferByIdOptions
                    {
                        LocalUserId = EpicManager.Instance.EpicUser.AccountId,
                        OfferId = m_storeIDOverrides[product.id]
                    };

                    CatalogOffer catalogOffer = null;

                    Result result = m_ecomInterface.CopyOfferById(copyOfferByIdOptions, out catalogOffer);
                    if (result == Result.Success)
                    {
                        // Currency currencySymbol
                        RegionInfo region = null;
                        try
                        {
                            region = new RegionInfo(EpicManager.Instance.Region);
                        }
                        catch (Exception e)
                        {
                            GalterixLogger.Error(DebugModule, "Currency parsing region name not recognized - region : " + EpicManager.Instance.Region + " - Exception : " + e.Message);
                            region = null;
                        }

                        ProductMetadata metadata = new ProductMetadata(ParsePrice(catalogOffer.CurrentPrice64, region == null ? catalogOffer.CurrencyCode : region.CurrencySymbol),
                            catalogOffer.TitleText,
                            catalogOffer.DescriptionText,
                            catalogOffer.CurrencyCode,
                            0);

                        GalterixLogger.Info(DebugModule, "Copy catalog offer from cache with SUCCESS");

                        availableProductsList.Add(new ProductDescription(product.id, metadata));

                        // Get Item Data from offer to get Catalog Item ID
                        GetOfferItemCountOptions getOfferItemCountOptions = new GetOfferItemCountOptions()
                        {
                            LocalUserId = EpicManager.Instance.EpicUser.AccountId,
                            OfferId = m_storeIDOverrides[product.id]
                        };

                        uint itemCount = m_ecomInterface.GetOfferItemCount(getOfferItemCountOptions);

                        for(uint i = 0; i < itemCount; ++i)
                        {
                            CopyOfferItemByIndexOptions copyOfferItemByIndexOptions = new CopyOfferItemByIndexOptions()
                            {
                                ItemIndex = i,
                                LocalUserId = EpicManager.Instance.EpicUser.AccountId,
                                OfferId = m_storeIDOverrides[product.id]
                            };

                            CatalogItem catalogItem = default;
                            m_ecomInterface.CopyOfferItemByIndex(copyOfferItemByIndexOptions, out catalogItem);

                            if (result == Result.Success)
                            {
                                m_catalogItemID.Add(catalogItem.Id);
                                GalterixLogger.Info(DebugModule, "Copy catalog item from cache with SUCCESS " + product.id);
                            }
                            else
                            {
                                GalterixLogger.Error(DebugModule, String.Format("Copy catalog item {0} from cache FAILED : {1}", product.id, result));
                            }
                        }
                    }
                    else
                    {
                        GalterixLogger.Error(DebugModule, String.Format("Copy Catalog offer of {0} from cache FAILED  : {1}", product.id, result));
                    }
                }
                if(availableProductsList.Count > 0)
                {
                    GalterixLogger.Info(DebugModule, String.Format("{0} products found and given at Unity IAP", availableProductsList.Count));
                    m_callback.OnProductsRetrieved(availableProductsList);

                    // All Item ID have been retrieved
                    m_getCatalogItemIdIsDone = true;
                }
                else
                {
                    GalterixLogger.Error(DebugModule, "0 products found");
                    m_callback.OnSetupFailed(InitializationFailureReason.NoProductsAvailable);
                }
            }
            else if (Common.IsOperationComplete(queryOffersCallbackInfo.ResultCode))
            {
                GalterixLogger.Error(DebugModule, String.Format("Querry offer retrieve FAILED : {0}", queryOffersCallbackInfo.ResultCode));
                m_callback.OnSetupFailed(InitializationFailureReason.NoProductsAvailable);
            }
        }


        private string ParsePrice(ulong price, string currency)
        {
            string priceAsString = price.ToString().PadLeft(3, '0');
            return priceAsString.Substring(0, priceAsString.Length - 2) + "." + priceAsString.Substring(priceAsString.Length - 2, 2) + " " + currency;
        }

        /// <summary>
        /// Getter of purchased DLC
        /// </summary>
        /// <returns></returns>
        public override List<string> GetPurchasedDLC()
        {
            return m_purchasedDLC;
        }

        /// <summary>
        /// Coroutine that send the Query ownership and wait until the reponse arrives
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetOwnership()
        {

            QueryOwnershipOptions queryOwnershipOptions = new QueryOwnershipOptions
            {
                CatalogItemIds = m_catalogItemID.ToArray(),
                LocalUserId = EpicManager.Instance.EpicUser.AccountId
            };

            m_ecomInterface.QueryOwnership(queryOwnershipOptions, null, OnQueryOwnership);

            yield return new WaitUntil(() => m_getOwnershipIsDone);
        }

        /// <summary>
        /// Callback upon Query Ownership response
        /// Give the GetOwnership function the data 
        /// </summary>
        /// <param name="queryOwnershipCallbackInfo">queryOwnershipCallbackInfo: Contains the ResultCode returned by the Ecom system and the Ownership result
        /// </param>
        private void OnQueryOwnership(QueryOwnershipCallbackInfo queryOwnershipCallbackInfo)
        {
            m_purchasedDLC = new();
            if (queryOwnershipCallbackInfo.ResultCode == Result.Success)
            {
                ItemOwnership[] results = queryOwnershipCallbackInfo.ItemOwnership;

                GalterixLogger.Info(DebugModule, string.Format("Ownership retrieve with SUCCESS {0}", results.Length));

                foreach(ItemOwnership itemOwnership in results)
                {
                    GalterixLogger.Info(DebugModule, string.Format("{0} : {1}", itemOwnership.Id, itemOwnership.OwnershipStatus));
                    if(itemOwnership.OwnershipStatus == OwnershipStatus.Owned)
                    {
                        if(itemOwnership.Id == preludeItemID)
                        {
                            m_purchasedDLC.Add("Prelude");
                        }
                        else if (itemOwnership.Id == hellasElysiumItemID)
                        {
                            m_purchasedDLC.Add("HellasElysium");
                        }
                    }
                }
                m_getOwnershipIsDone = true;
            }
            else if (Common.IsOperationComplete(queryOwnershipCallbackInfo.ResultCode))
            {
                GalterixLogger.Error(DebugModule, String.Format("Querry ownership retrieve FAILED : {0}", queryOwnershipCallbackInfo.ResultCode));
                m_getOwnershipIsDone = true;
            }
        }
        #endregion

    }
}
#endif
