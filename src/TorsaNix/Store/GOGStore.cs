/*
 * Unity IAP store backed by GOG Galaxy, where each product is a DLC resolved to a numeric GOG app
 * ID through the ID override table. RetrieveProducts seeds a product table with placeholders and
 * starts one metadata request per product against the GOG products API. It then immediately posts
 * a notification for each DLC that Galaxy reports as installed. Each request coroutine fills in
 * the title and description, and once the last request finishes the whole table goes to the IAP
 * callback. Purchases open the GOG checkout page instead of completing in-game, so ownership is
 * detected through installed DLCs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using System.Linq;
using MiniJSON;
using Galaxy.Api;
using TorsaNix.Utils;
using TorsaNix.Foundation;

namespace TorsaNix.Store
{
	public class GOGStore : Store
	{
		/// <summary>
		/// Keyed by the Unity IAP product id; values start as placeholders and are replaced as
		/// metadata arrive.
		/// </summary>
		protected Dictionary<string, ProductDescription> m_ProductDico;

		public override void FinishTransaction(ProductDefinition product, string transactionId)
		{
			throw new NotSupportedException("Not supported by Gog");
		}

		public override void Initialize(IStoreCallback callback)
		{
			PlatformName = "GOG";
			GalterixLogger.Info(DebugModule, "GOG Initialization.");
			// Without a fully initialized Galaxy, setup fails and m_callback stays unset.
			if (GalaxyManager.Instance.GalaxyFullyInitialized)
			{
				m_callback = callback;
			}
			else
			{
				callback.OnSetupFailed(InitializationFailureReason.PurchasingUnavailable);
			}
		}

		public override void Purchase(ProductDefinition product, string developerPayload)
		{
			ulong appId = ToAppId(product.storeSpecificId);
			string url = "https://www.gog.com/checkout/manual/" + UnityWebRequest.EscapeURL(appId.ToString());
			// Uses the Galaxy overlay when it is ready, otherwise the system browser; no purchase
			// result is reported here.
			if (GalaxyInstance.Utils().GetOverlayState() == OverlayState.OVERLAY_STATE_INITIALIZED)
			{
				GalaxyInstance.Utils().ShowOverlayWithWebPage(url);
			}
			else
			{
				Application.OpenURL(url);
			}
		}

		public override void RetrieveProducts(ReadOnlyCollection<ProductDefinition> products)
		{
			GalterixLogger.Info(DebugModule, "GOG Retrieving products");
			if(Application.internetReachability == NetworkReachability.NotReachable)
            {
				m_callback.OnProductsRetrieved(new List<ProductDescription>());
			}
			m_ProductDico = new Dictionary<string, ProductDescription>();
			m_dlcLeftToLoad = 0;
			foreach (ProductDefinition dlcInfo in products)
			{
				ulong appId = ToAppId(dlcInfo.id);
				// Dictionary.Add throws on a duplicate product id.
				m_ProductDico.Add(dlcInfo.id, new ProductDescription(appId.ToString(), new ProductMetadata()));
				UnityWebRequest uwr = UnityWebRequest.Get(new Uri($"https://api.gog.com/products/{appId}?expand=downloads,expanded_dlcs,description,screenshots,videos,related_products,changelog"));
				uwr.SetRequestHeader("Accept", "application/json");
				// Counted before the coroutine starts; OnMetadata decrements it and delivers the
				// product list when the count reaches zero.
				m_dlcLeftToLoad++;
				StartCoroutine(OnMetadata(dlcInfo, uwr));
			}
			CheckForPurchaseUpdate();
		}

		public override List<string> GetPurchasedDLC()
		{
			List<string> installedDlc = new List<string>();
			if (GalaxyManager.Instance.GalaxyFullyInitialized)
			{
				// Iterates the table keys, so the returned list holds product ids, not GOG app
				// IDs.
				foreach (KeyValuePair<string, ProductDescription> dlc in m_ProductDico)
				{
					string appId = dlc.Key;
					if (IsDlcInstalled(appId))
					{
						installedDlc.Add(appId);
					}
				}
			}
			else
			{
				GalterixLogger.Warning(DebugModule, "Gog Is Not Initialised");
			}
			return installedDlc;
		}
		public bool IsDlcInstalled(string appId)
		{
			return GalaxyManager.Instance.IsDlcInstalled(ToAppId(appId));
		}

		private void CheckForPurchaseUpdate()
		{
			if (CoreApplication.HasInstance)
			{
				GalterixLogger.Info(DebugModule, "Checking for purchased DLCs");
				foreach (string appId in m_ProductDico.Keys)
				{
					GalterixLogger.Info(DebugModule, "Checking " + appId);
					if (IsDlcInstalled(appId))
					{
						GalterixLogger.Info(DebugModule, appId + " is purchased");
						// One notification is posted per installed DLC, and it carries no id.
						CoreApplication.Instance.NotificationCenter.PostNotification(new ExternalStorePurchaseNotification());
					}
				}
			}
			else
			{
				GalterixLogger.Warning(DebugModule, "Gog Is Not Initialised");
			}
		}

		private ulong ToAppId(string id)
		{
			// An id missing from the overrides is logged and becomes app ID 0.
			if (m_storeIDOverrides.ContainsKey(id))
			{
				return ulong.Parse(m_storeIDOverrides.FirstOrDefault(x => x.Key == id).Value);
			}
			else
			{
				GalterixLogger.Error(DebugModule, "Id for DLC " + id + " is not specified for gog. Make sure there's a gog store id overrides for it.");
				return 0;
			}
		}

		private IEnumerator OnMetadata(ProductDefinition dlcInfo, UnityWebRequest webRequest)
		{
			yield return webRequest.SendWebRequest();
			ulong appId = ToAppId(dlcInfo.id);
			try
			{
				if (webRequest.isNetworkError || webRequest.isHttpError)
				{
					throw new Exception(webRequest.error);
				}

				// Any failure, including a missing "description" key, is logged and leaves the
				// placeholder entry in place.
				if (webRequest.isDone && webRequest.responseCode >= 200 && webRequest.responseCode < 300)
				{
					// Read our response
					var dict = Json.Deserialize(webRequest.downloadHandler.text) as Dictionary<string, object>;
					var description = dict["description"] as Dictionary<string, object>;
					
					// The price is fixed at 0 and the receipt is the shared default, with the
					// product registered as non-consumable.
					ProductMetadata metaData = new ProductMetadata(null, dict["title"] as string, description["lead"] as string, null, 0.0m);
					ProductDescription productDescription = new ProductDescription(dlcInfo.id, metaData, m_kDefaultReceipt, null, ProductType.NonConsumable);
					m_ProductDico[dlcInfo.id] = productDescription;
				}
				else
				{
					GalterixLogger.Error(DebugModule, string.Format("Dlc {0} is not available on Gog.", appId));
				}
			}
			catch (Exception e)
			{
				GalterixLogger.Error(DebugModule, e.ToString());
			}

			// Runs after both success and failure, so every request counts toward completion.
			m_dlcLeftToLoad--;
			if (m_dlcLeftToLoad == 0)
			{
				m_callback.OnProductsRetrieved(m_ProductDico.Values.ToList());
			}
		}
	}
}
