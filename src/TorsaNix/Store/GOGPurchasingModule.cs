/*
 * Plugs the GOG store into Unity IAP: Configure creates a "GogStore" GameObject holding a
 * GOGStore, hands it the product ID overrides, and registers it under the name "Gog".
 */
using System.Collections.Generic;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine;
using UnityEngine.Networking;
using Galaxy.Api;
using TorsaNix.Utils;
using TorsaNix.Foundation;

namespace TorsaNix.Store
{
	public class GOGPurchasingModule : PurchasingModule
	{
		public GOGPurchasingModule(Dictionary<string, string> IDOveride) : base(IDOveride)
		{

		}

		public override void Configure()
		{
			GameObject go = new GameObject("GogStore");
			Store = go.AddComponent<GOGStore>();
			((GOGStore)Store).SetOverides(m_IDOverride);
			RegisterStore("Gog", Store);
		}
    }
}
