/*
 * Shows one thank-you popup whenever one or more store extensions have become unlocked since the
 * last check. It checks on enable, after each processed purchase notification and on application
 * pause. It remembers each extension already announced through a PlayerPrefs flag, so the popup is
 * not repeated for that extension.
 */
using System.Collections.Generic;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using LorvaTor.Localization;
using LorvaTor.ScreenModule;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Purchasing;

namespace TorsaNix.Store
{
	public class ExtensionUnlockPopupManager : MonoBehaviour
	{

		private void OnEnable()
		{
			// Registered before the first check runs; OnDisable removes this object's observer
			// registration.
			CoreApplication.Instance.NotificationCenter.AddObserver(this, StoreManagerProcessPurchaseNotification.Identifier, OnNewAppPurchassed);
			CheckExtensionNotDisplayedYet();
		}

		private void OnDisable()
		{
			CoreApplication.Instance.NotificationCenter.RemoveObserver(this);
		}

		private void OnNewAppPurchassed(TorsaNix.Foundation.Notification notif)
		{
			CheckExtensionNotDisplayedYet();
		}

		private void OnApplicationPause()
		{
			CheckExtensionNotDisplayedYet();
		}

		private void CheckExtensionNotDisplayedYet()
		{
			List<GameExtension> collection = StoreManager.Instance.GetExtensions();
			bool wasAnyDisplayed = false;
			foreach (GameExtension ext in collection)
			{
				if (ext.IsUnlocked() && !WasPopupDisplayedYet(ext))
				{
					// Marked before any popup is shown, so several extensions unlocked at the same
					// time produce a single popup.
					SavePopupDisplayed(ext);
					wasAnyDisplayed = true;
				}
			}
			if (wasAnyDisplayed)
			{
				GenericPopup.Show(EGenericPopupPreset.YesOnly, LocalizationInterface.GetLocalizedText("Shop/thankYouPopup"), new GenericPopupInfo());
			}
		}

		private bool WasPopupDisplayedYet(GameExtension extension)
		{
			return PlayerPrefs.HasKey(GetPlayerPrefKey(extension));
		}

		private static string GetPlayerPrefKey(GameExtension extension)
		{
			// Scoped by application identifier and extension ID, e.g. ID "dlc1" gives
			// "ExtensionUnlockPopup-<identifier>-dlc1".
			return "ExtensionUnlockPopup-" + Application.identifier + "-" + extension.ID;
		}

		private void SavePopupDisplayed(GameExtension extension)
		{
			PlayerPrefs.SetInt(GetPlayerPrefKey(extension), 1);
		}
	}
}
