/*
 * Unity IAP module. When configured, it creates a GameObject named SteamStore carrying a
 * SteamStore component, hands it the ID override map given to the constructor, and registers it
 * under the store name Steam.
 */
using TorsaNix.Utils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

namespace TorsaNix.Store
{
    public class SteamPurchasingModule : PurchasingModule
    {
        public SteamPurchasingModule(Dictionary<string, string> IDOveride) : base(IDOveride)
        {
            GalterixLogger.Info("SteamPurchasingModule", "Steam purchasing module initialize.");
        }

        public override void Configure()
        {
            GalterixLogger.Info("SteamPurchasingModule", "Steam purchasing module is configured.");

            GameObject storeObject = new GameObject("SteamStore");
            Store = storeObject.AddComponent<SteamStore>();

            ((SteamStore)Store).SetOverides(m_IDOverride);
            RegisterStore("Steam", Store);
        }
    }
}
