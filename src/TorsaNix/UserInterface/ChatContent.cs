/*
 * Chat tab of the community hub: it owns the Chat model and the buddy list and creates the chat UI
 * prefab on demand. The UI controller receives the current chat both when a chat is created and
 * when the UI is loaded, so either order works. Clean detaches and disposes the chat, while
 * DisposeDisplayedContent only destroys the UI.
 */
using System.Collections.Generic;
using System.Linq;
using TorsaNix.Foundation;
using TorsaNix.Foundation.Localization;
using TorsaNix.Network.ScalableServer;
using TorsaNix.Network.ScalableServer.Chat;
using TorsaNix.Utils;
using UnityEngine;
using Player = com.zenmerix.Player;
using Preferences = TorsaNix.Foundation.Preferences;

namespace TorsaNix.UserInterface
{
	public class ChatContent : CommunityHubContent
	{
		#region Private Constants
		const string _debugModuleName = "ChatContent";
		#endregion

		#region Private Fields
		private ChatContentController _controller = null;
		private Chat           _chat                = null;
		/// <summary>
		/// The buddy list is fetched once and kept across Reset calls.
		/// </summary>
		private List<Player>           _buddies             = null;
		#endregion
		
		#region CommunityHubContent Overridden Properties
		public override Layout DisplayedLayout => Layout.Tab;
		#endregion

		#region Public Properties
		public ChatContentController Controller => _controller;
		#endregion

		#region Public Methods
		/// <summary>
		/// Creates a chat for the given game id; with no id the controller shows the chat only
		/// while the lobby is entered.
		/// </summary>
		public void Reset(long? gameID = null)
		{
			var chatWorkflow = CoreApplication.Instance.ScalableServerManager.ChatWorkflow;
			_chat = new Chat(chatWorkflow, gameID);
			_chat.Buddies = _buddies;
			
			if (_controller != null) { _controller.Chat = _chat; }

			// On the first Reset the chat starts with null buddies, and the buddy list is set on
			// whichever chat is current when the server answers.
			if (_buddies == null)
			{
				CoreApplication.Instance.ScalableServerManager.GeneralWorkflow.GetBuddyList(
					(code, list) =>
					{
						// A non-null code is treated as a failure and the reply is ignored, so the
						// next Reset asks again.
						if (code != null) { return; }
						_buddies = new List<Player>(list.Select(buddy => buddy.player));
						if (_chat != null) { _chat.Buddies = _buddies; }
					});
			}
		}
		
		public void Clean()
		{
			if (_controller != null) { _controller.Chat = null; }
			
			_chat?.Dispose();
			_chat = null;
		}
		#endregion
		
		#region Displayed Content
		/// <summary>
		/// Returns at once if the UI already exists, so repeated calls do not create a second copy.
		/// </summary>
		override public void LoadDisplayedContent(Preferences.DisplayMode displayMode)
		{
			if (_root != null || _controller != null) { return; }
			
			// retrieve skin
			CommunityHubSkin skin = CoreApplication.Instance.CommunityHubLauncher.communityHubSkin;
			
			// instantiate content
			_root = UnityEngine.Object.Instantiate(skin.chatContentPrefabs[displayMode]);
			// The prefab is chosen by display mode from the skin's chat prefab table.
			_controller = _root.GetComponent<ChatContentController>();
			
			// check
			if (_root == null || _controller == null)
			{
				GalterixLogger.Debug(_debugModuleName, "Incomplete ChatContent Prefab");
				// Without a controller the UI cannot work, so the created object is destroyed
				// again.
				this.DisposeDisplayedContent();
				return;
			}

			// init
			bool playerUnderCopa = CoreApplication.Instance.OAuthGate.UserDetails.Coppa ?? false;
			// A missing COPPA flag counts as not under COPPA.
			_controller.Init(playerUnderCopa);
			_controller.Chat = _chat;

			// tab icons
			TabIcons = skin.chatContentIcons;
		}
		
		/// <summary>
		/// Only the UI is destroyed; the chat and buddy list stay for the next
		/// LoadDisplayedContent.
		/// </summary>
		override public void DisposeDisplayedContent()
		{
			UnityEngine.Object.Destroy(_root);
			_root       = null;
			_controller = null;
		}
		#endregion
	}
}
