/*
 * Unlock condition that is met once a purchase of the configured product has been processed. It is
 * lost again if a purchase failure for the same product arrives. The state lives only in memory
 * and is reset in Awake and OnEnable, so after each load it must be rebuilt from purchase
 * notifications.
 */
using System;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using UnityEngine;
using UnityEngine.Purchasing;

namespace TorsaNix.Store
{
	public class IAPConditionTrigger : ExtensionConditionTrigger
	{
		[SerializeField]
		private String _iapGlobalId;

		private Boolean _purchassed = false;

		public void Awake()
		{
			_purchassed = false;
		}

		public void OnEnable()
		{
			_purchassed = false;
		}

		public override bool IsSatified(GameExtension gameExtension) { return _purchassed; }

		public override void Subscribe()
		{
			CoreApplication.Instance.NotificationCenter.AddObserver(this, StoreManagerProcessPurchaseNotification.Identifier, OnIAPPurchased);
			CoreApplication.Instance.NotificationCenter.AddObserver(this, StoreManagerOnPurchaseFailedNotification.Identifier, OnIAPRemoved);
		}

		public override void Unsubscribe()
		{
			CoreApplication.Instance.NotificationCenter.RemoveObserver(this);
		}

		private void OnIAPPurchased(TorsaNix.Foundation.Notification notif)
		{
			String productId = (notif as StoreManagerProcessPurchaseNotification).InAppID;

			// Notifies only on an actual change, so repeated purchase notifications do not post
			// ExtensionTriggerUpdatedNotification again.
			if (!_purchassed && productId == _iapGlobalId)
			{
				_purchassed = true;
				CoreApplication.Instance.NotificationCenter.PostNotification(new ExtensionTriggerUpdatedNotification());
			}
		}

		private void OnIAPRemoved(TorsaNix.Foundation.Notification notif)
		{
			Product product = (notif as StoreManagerOnPurchaseFailedNotification).Product;

			// Matches on the failed product's definition id and clears only a state that was set.
			if (_purchassed && product.definition.id == _iapGlobalId)
			{
				_purchassed = false;
				CoreApplication.Instance.NotificationCenter.PostNotification(new ExtensionTriggerUpdatedNotification());
			}
		}

		internal string GetProductId()
		{
			return _iapGlobalId;
		}
	}
}
