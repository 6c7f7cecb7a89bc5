// Stand-in for Unity IAP's StandardPurchasingModule (UnityEngine.Purchasing): the built-in module. Its
// store is a billing stand-in: it describes every product as on sale with nothing owned, and refuses
// every purchase (PurchasingUnavailable). Only a test's own call to Grant changes that for a product.
// As a store would, it answers on a following frame.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule : AbstractPurchasingModule
    {
        private class BillingStandInStore : IStore
        {
            public readonly HashSet<string> m_Granted = new HashSet<string>();
            private IStoreCallback m_Callback;

            public void Initialize(IStoreCallback callback) { m_Callback = callback; }

            public void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products)
            {
                List<ProductDescription> descriptions = new List<ProductDescription>();
                foreach (ProductDefinition product in products)
                {
                    string receipt = m_Granted.Contains(product.storeSpecificId) ? product.storeSpecificId : null;
                    descriptions.Add(new ProductDescription(product.storeSpecificId, new ProductMetadata(), receipt, receipt, product.type));
                }
                NextFrame(() => m_Callback.OnProductsRetrieved(descriptions));
            }

            public void Purchase(ProductDefinition product, string developerPayload)
            {
                if (m_Granted.Contains(product.storeSpecificId))
                    NextFrame(() => m_Callback.OnPurchaseSucceeded(product.storeSpecificId, product.storeSpecificId, product.storeSpecificId));
                else
                    NextFrame(() => m_Callback.OnPurchaseFailed(new PurchaseFailureDescription(product.storeSpecificId, PurchaseFailureReason.PurchasingUnavailable, "No billing service")));
            }

            public void FinishTransaction(ProductDefinition product, string transactionId) { }

            private static void NextFrame(Action aAnswer)
            {
                Action once = null;
                once = () =>
                {
                    EngineLoop.Updating -= once;
                    aAnswer();
                };
                EngineLoop.Updating += once;
            }
        }

        private static StandardPurchasingModule s_Instance;
        private readonly BillingStandInStore m_Store = new BillingStandInStore();

        public AppStore appStore { get { return AppStore.NotSpecified; } }

        public static StandardPurchasingModule Instance()
        {
            return s_Instance ?? (s_Instance = new StandardPurchasingModule());
        }

        public override void Configure() { RegisterStore("BillingStandIn", m_Store); }

        /// <summary>Stand-in only, for a test's own use: the product counts as bought from now on.</summary>
        public void Grant(string storeSpecificId) { m_Store.m_Granted.Add(storeSpecificId); }
    }
}
