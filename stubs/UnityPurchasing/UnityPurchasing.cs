// Stand-in for Unity IAP's set-up and controller (UnityEngine.Purchasing): ConfigurationBuilder collects
// the modules and products, UnityPurchasing.Initialize lets the first registered store set up and
// describe the products, then hands the listener a controller that routes purchases through that store.
// With no module registering a store, StandardPurchasingModule's billing stand-in serves.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IExtensionProvider { }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class ConfigurationBuilder
    {
        internal readonly List<IPurchasingModule> m_Modules = new List<IPurchasingModule>();
        internal readonly List<ProductDefinition> m_Products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            ConfigurationBuilder builder = new ConfigurationBuilder();
            builder.m_Modules.Add(first);
            builder.m_Modules.AddRange(rest);
            return builder;
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            m_Products.RemoveAll(p => p.id == id);
            m_Products.Add(new ProductDefinition(id, id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            PurchasingManager manager = new PurchasingManager(listener, builder.m_Products);
            foreach (IPurchasingModule module in builder.m_Modules)
                module?.Configure(manager);
            if (manager.Store == null)
                StandardPurchasingModule.Instance().Configure(manager);
            manager.Start();
        }
    }

    internal class PurchasingManager : IPurchasingBinder, IStoreCallback, IStoreController, IExtensionProvider
    {
        private readonly IStoreListener m_Listener;
        private readonly List<ProductDefinition> m_Definitions;
        private bool m_SetupDone;

        public IStore Store { get; private set; }
        public ProductCollection products { get; private set; }

        public PurchasingManager(IStoreListener listener, List<ProductDefinition> definitions)
        {
            m_Listener = listener;
            m_Definitions = definitions;
        }

        public void RegisterStore(string name, IStore store)
        {
            if (Store == null) Store = store;
        }

        public void Start()
        {
            Store.Initialize(this);
            if (!m_SetupDone)
                Store.RetrieveProducts(new ReadOnlyCollection<ProductDefinition>(m_Definitions));
        }

        public void OnSetupFailed(InitializationFailureReason reason)
        {
            if (m_SetupDone) return;
            m_SetupDone = true;
            m_Listener.OnInitializeFailed(reason);
        }

        public void OnProductsRetrieved(List<ProductDescription> descriptions)
        {
            if (m_SetupDone) return;
            List<Product> list = new List<Product>();
            bool anyAvailable = false;
            foreach (ProductDefinition definition in m_Definitions)
            {
                Product product = new Product(definition);
                ProductDescription description = descriptions.Find(d => d.storeSpecificId == definition.storeSpecificId);
                if (description != null)
                {
                    product.metadata = description.metadata;
                    product.receipt = description.receipt;
                    product.transactionID = description.transactionId;
                    product.availableToPurchase = anyAvailable = true;
                }
                list.Add(product);
            }
            products = new ProductCollection(list.ToArray());
            if (!anyAvailable)
            {
                OnSetupFailed(InitializationFailureReason.NoProductsAvailable);
                return;
            }
            m_SetupDone = true;
            m_Listener.OnInitialized(this, this);
        }

        public void InitiatePurchase(string productId)
        {
            Product product = products.WithID(productId);
            if (product == null || !product.availableToPurchase)
            {
                m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            Store.Purchase(product.definition, string.Empty);
        }

        public void OnPurchaseSucceeded(string storeSpecificId, string receipt, string transactionIdentifier)
        {
            Product product = products?.WithStoreSpecificID(storeSpecificId);
            if (product == null) return;
            product.receipt = receipt;
            product.transactionID = transactionIdentifier;
            // The listener's PurchaseProcessingResult is ignored here and FinishTransaction is
            // never called, unlike Unity IAP, which finishes the transaction when ProcessPurchase
            // returns Complete.
            m_Listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        public void OnPurchaseFailed(PurchaseFailureDescription desc)
        {
            m_Listener.OnPurchaseFailed(products?.WithStoreSpecificID(desc.productId), desc.reason);
        }
    }
}
