/*
 * One button for a premade chat sentence: it shows the sentence's localized summary and, when
 * pressed, posts the sentence's code as a notification. The label is refreshed on each language
 * change while the button is enabled.
 */
using TMPro;
using UnityEngine;
using TorsaNix.Foundation;
using TorsaNix.Foundation.Localization;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Network.ScalableServer.Chat;

namespace TorsaNix.UserInterface
{
	public class ChatCodeButton : MonoBehaviour
	{
		/// <summary>
		/// Stays null until SetData runs; the language handler and Send both do nothing until then.
		/// </summary>
		private PremadeSentenceData.Data? _premadeSentenceData;

		[SerializeField]
		TextMeshProUGUI _textField;

		/// <summary>
		/// The subscription exists only while the component is enabled, and OnDisable removes it
		/// again.
		/// </summary>
		void OnEnable ()
		{
			CoreApplication.Instance.LocalizationManager.OnLanguageChanged += LocalizationManager_OnLanguageChanged;
		}

		void OnDisable ()
		{
			CoreApplication.Instance.LocalizationManager.OnLanguageChanged -= LocalizationManager_OnLanguageChanged;
		}

		public void SetData(PremadeSentenceData.Data data)
		{
			this._premadeSentenceData = data;
			_textField.text = CoreApplication.Instance.LocalizationManager.GetLocalizedText(_premadeSentenceData.Value.TranslationKeyResum);
		}

		void LocalizationManager_OnLanguageChanged (LocalizationManager localizationManager)
		{
			if(!_premadeSentenceData.HasValue)
				return;

			_textField.text = localizationManager.GetLocalizedText(_premadeSentenceData.Value.TranslationKeyResum);
		}

		public void Send()
		{
			// ChatContentController receives this notification and sends the code as a chat
			// message.
			if(_premadeSentenceData.HasValue)
				CoreApplication.Instance.NotificationCenter.PostNotification(new NewPremadeSentenceForChatControllerNotification(_premadeSentenceData.Value.Code));
		}
	}
}
