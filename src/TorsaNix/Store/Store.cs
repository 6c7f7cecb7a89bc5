/*
 * Base for custom Unity IAP stores that keeps the IAP callback, the current purchase and a table
 * mapping Unity IAP product ids to store ids, with lookups in both directions.
 */
using TorsaNix.Utils;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine;
using TorsaNix.Foundation;

namespace TorsaNix.Store
{
	/// <summary>
	/// All store must inherit from this Class to ensure integration at runtime
	/// </summary>
	public abstract class Store : MonoBehaviour, IStore
	{
		public string PlatformName = "None";

		protected Dictionary<string, string> m_storeIDOverrides;
		public abstract List<string> GetPurchasedDLC();
		protected const string m_kDefaultReceipt = "DefaultReceip";
		protected int m_dlcLeftToLoad;

		protected IStoreCallback m_callback;
		protected ProductDefinition m_currentPurchaseData;

		/// <summary>
		/// E.g. PlatformName "GOG" gives "GOGStore".
		/// </summary>
		protected string DebugModule { get => PlatformName + "Store"; }

		public void  SetOverides(Dictionary<string, string> IDOverides) {
			m_storeIDOverrides = IDOverides;
		}

        public abstract void FinishTransaction(ProductDefinition product, string transactionId);
        public abstract void Initialize(IStoreCallback callback);
        public abstract void Purchase(ProductDefinition product, string developerPayload);
        public abstract void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products);

		protected string GetUIAPIDFromStoreID(string Storeid) {
			// Reverse lookup that returns the first key whose value matches; with {"dlc_a":
			// "123"}, "123" gives "dlc_a", and an unknown "999" is returned unchanged.
			if (m_storeIDOverrides.ContainsValue(Storeid))
			{
				foreach (var ids in m_storeIDOverrides)
				{
					if(ids.Value == Storeid)
						return ids.Key;
				}
			}
			return Storeid;
		}

		protected string GetStoreIdFromUIAPID(string UIAPID) {
			// Forward lookup: an id with no override is used as the store id as is.
			return m_storeIDOverrides.ContainsKey(UIAPID) ? m_storeIDOverrides[UIAPID] : UIAPID;
		}

		protected void OnDlcInstalled(ulong obj)
		{
			// Reports success for m_currentPurchaseData, with the default receipt string used as
			// both receipt and transaction id.
			m_callback.OnPurchaseSucceeded(m_currentPurchaseData.storeSpecificId, m_kDefaultReceipt, m_kDefaultReceipt);
		}
	}
}
