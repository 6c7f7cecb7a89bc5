// Stand-in for Unity IAP's product catalog (UnityEngine.Purchasing): the catalog items and the helper
// that adds them to a ConfigurationBuilder.
using System.Collections.Generic;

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

        public static ProductCatalog LoadDefaultCatalog()
        {
            return new ProductCatalog();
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
