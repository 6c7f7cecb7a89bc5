/*
 * Builds and tears down the tab-layout view of an online command room. LoadDisplayedContent
 * instantiates the skin's prefab for the given display mode, keeps its controller and sets the tab
 * icons. DisposeDisplayedContent destroys the instance and clears both references so that loading
 * can run again.
 */
using TorsaNix.Foundation;
using TorsaNix.Foundation.Preferences;
using TorsaNix.UserInterface;
using TorsaNix.Utils;
using DG.Tweening;
using UnityEngine;

namespace TorsaNix.UserInterface
{
	/// <summary>
	/// Represents online command room content
	/// </summary>
	public class OnlineCommandRoomContent : CommunityHubContent
	{
		private const string _kDebugModuleName = "OnlineCommandRoomContent";
		
		private OnlineCommandRoomContentController _controller;
		
        public override Layout DisplayedLayout { get { return Layout.Tab; } }
		
		public OnlineCommandRoomContentController Controller { get { return _controller; } }

		/// <inheritdoc/>
		public override void LoadDisplayedContent(DisplayMode displayMode)
		{
			// Loading is a no-op while anything is already loaded; call DisposeDisplayedContent
			// first to reload.
			if (_root != null || _controller != null)
			{
				return;
			}
			
			var skin = CoreApplication.Instance.CommunityHubLauncher.communityHubSkin;
			_root = (GameObject)Object.Instantiate(skin.onlineCommandRoomContentPrefabs[displayMode]);
			_controller = _root.GetComponent<OnlineCommandRoomContentController>();
			
			// Ensure all mandatory components are there
			if (_root == null || _controller == null)
			{
				// When the prefab lacks the controller, the created object is destroyed and both
				// references are reset to null, leaving TabIcons unset.
				GalterixLogger.Debug(_kDebugModuleName, "Incomplete OnlineCommandRoomContent Prefab");
				DisposeDisplayedContent();
				return;
			}
			TabIcons = skin.onlineCommandRoomContentIcons;
		}

		/// <inheritdoc/>
		public override void DisposeDisplayedContent()
		{
			Object.Destroy(_root);
			_root = null;
			_controller = null;
		}
	}
}
