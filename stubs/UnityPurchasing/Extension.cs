// Stand-in for Unity IAP's store extension points (UnityEngine.Purchasing.Extension): the interfaces
// a store implements and the module base a store registers through.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UnityEngine.Purchasing.Extension
{
    public interface IStore
    {
        void Initialize(IStoreCallback callback);
        void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products);
        void Purchase(ProductDefinition product, string developerPayload);
        void FinishTransaction(ProductDefinition product, string transactionId);
    }

    public interface IStoreCallback
    {
        void OnSetupFailed(InitializationFailureReason reason);
        void OnProductsRetrieved(List<ProductDescription> products);
        void OnPurchaseSucceeded(string storeSpecificId, string receipt, string transactionIdentifier);
        void OnPurchaseFailed(PurchaseFailureDescription desc);
    }

    public class PurchaseFailureDescription
    {
        public string productId { get; private set; }
        public PurchaseFailureReason reason { get; private set; }
        public string message { get; private set; }

        public PurchaseFailureDescription(string productId, PurchaseFailureReason reason, string message)
        {
            this.productId = productId;
            this.reason = reason;
            this.message = message;
        }
    }

    public interface IPurchasingBinder
    {
        void RegisterStore(string name, IStore store);
    }

    public interface IPurchasingModule
    {
        void Configure(IPurchasingBinder binder);
    }

    /// <summary>
    /// Unity IAP's AbstractPurchasingModule also has BindExtension and BindConfiguration. This stub
    /// lacks them, so a module here can only register stores.
    /// </summary>
    public abstract class AbstractPurchasingModule : IPurchasingModule
    {
        protected IPurchasingBinder m_Binder;

        public void Configure(IPurchasingBinder binder)
        {
            m_Binder = binder;
            Configure();
        }

        protected void RegisterStore(string name, IStore store) { m_Binder.RegisterStore(name, store); }

        public abstract void Configure();
    }
}
