/*
 * Unlock condition that follows the Nordadex account connection state, starting as disconnected.
 * Connection and disconnection notifications flip the flag. An ExtensionTriggerUpdatedNotification
 * is posted only when the state actually changes, so duplicate notifications are ignored.
 */
using System;
using TorsaNix.Foundation;
using TorsaNix.Utils;
using UnityEngine;
using UnityEngine.Purchasing;

namespace TorsaNix.Store
{
	public class NordadexAccountConnectedConditionTrigger : ExtensionConditionTrigger
	{

		private Boolean _isConnected = false;

		/// <summary>
		/// The extension argument is ignored; the result depends only on the last connection
		/// notification received while subscribed.
		/// </summary>
		public override bool IsSatified(GameExtension gameExtension) { return _isConnected; }

		public override void Subscribe()
		{
			CoreApplication.Instance.NotificationCenter.AddObserver(this, NordadexConnectionNotification.Identifier, OnNordadexConnection);
			CoreApplication.Instance.NotificationCenter.AddObserver(this, NordadexDisconnectionNotification.Identifier, OnNordadexDisconnection);
		}

		public override void Unsubscribe()
		{
			CoreApplication.Instance.NotificationCenter.RemoveObserver(this);
		}

		public void OnNordadexConnection(TorsaNix.Foundation.Notification notification)
		{
			if (!_isConnected)
			{
				_isConnected = true;
				CoreApplication.Instance.NotificationCenter.PostNotification(new ExtensionTriggerUpdatedNotification());
			}
		}

		public void OnNordadexDisconnection(TorsaNix.Foundation.Notification notification)
		{
			if (_isConnected)
			{
				_isConnected = false;
				CoreApplication.Instance.NotificationCenter.PostNotification(new ExtensionTriggerUpdatedNotification());
			}
		}
	}
}
