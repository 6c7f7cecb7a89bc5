using System.Linq;

namespace TorsaNix.Store
{
    /// <summary>
    /// The game's expansions among the store manager's extensions.
    /// </summary>
    public static class TMStoreManagerHelper
    {
        //! The expansion's extension, or null when the store manager has none for it
        public static TMGameExtension GetExtension(StoreManager storeManager, EGameExtension gameExtension)
        {
            return storeManager.GetExtensions().OfType<TMGameExtension>().FirstOrDefault(extension => extension.GameExtension == gameExtension);
        }
    }
}
