// Stand-in for Unity IAP's product catalog (UnityEngine.Purchasing): the catalog items, read from the
// "IAPProductCatalog" text asset under Resources as Unity IAP does, and the helper that adds them to a
// ConfigurationBuilder.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnityEngine.Purchasing
{
    public class ProductCatalogItem
    {
        public string id;
        public ProductType type;
    }

    public class ProductCatalog
    {
        private readonly List<ProductCatalogItem> m_Products = new List<ProductCatalogItem>();

        public ICollection<ProductCatalogItem> allProducts { get { return m_Products; } }

        /// <summary>An empty catalog when there is no catalog asset.</summary>
        public static ProductCatalog LoadDefaultCatalog()
        {
            ProductCatalog catalog = new ProductCatalog();
            TextAsset asset = Resources.Load("IAPProductCatalog", typeof(TextAsset)) as TextAsset;
            if (asset == null || string.IsNullOrEmpty(asset.text)) return catalog;
            JToken products = JObject.Parse(asset.text)["products"];
            if (products != null)
                foreach (JToken product in products)
                    catalog.m_Products.Add(new ProductCatalogItem { id = (string)product["id"], type = product["type"]?.ToObject<ProductType>() ?? ProductType.Consumable });
            return catalog;
        }
    }

    public static class IAPConfigurationHelper
    {
        public static void PopulateConfigurationBuilder(ref ConfigurationBuilder builder, ProductCatalog catalog)
        {
            foreach (ProductCatalogItem item in catalog.allProducts)
                builder.AddProduct(item.id, item.type);
        }
    }
}
