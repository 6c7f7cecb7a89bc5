/*
 * Builds the tools tab for the community hub on demand. The first load instantiates the prefab
 * that the skin registers for the given display mode, takes its controller and sets the tab icons.
 * Later loads return early until DisposeDisplayedContent destroys the instance and clears both
 * references. A prefab without a controller is logged and torn down at once.
 */
using TorsaNix.Foundation;
using TorsaNix.Foundation.Preferences;
using TorsaNix.Utils;
using UnityEngine;

namespace TorsaNix.UserInterface
{
	public class ApplicationToolsContent : CommunityHubContent
	{
		#region Properties
		private const string _kDebugModuleName = "ApplicationToolsContent";
		
		public override CommunityHubContent.Layout DisplayedLayout
		{
			get
			{
				return Layout.Tab;
			}
		}

		public ApplicationToolsContentController Controller { get { return _controller; } }
		
		private ApplicationToolsContentController _controller;
		#endregion

		#region public methods implementations - reference the API
		public override void LoadDisplayedContent(DisplayMode displayMode)
		{
			// Either reference being set means content is already loaded, so repeated calls do not
			// create duplicate instances.
			if (_root != null || _controller != null)
			{
				return;
			}

			CommunityHubSkin communityHubSkin = CoreApplication.Instance.CommunityHubLauncher.communityHubSkin;

			_root = Object.Instantiate(communityHubSkin.applicationToolsContentPrefabs[displayMode]);
			_controller = _root.GetComponent<ApplicationToolsContentController>();

			// This clears the half-built instance, so the next load can try again.
			if (_root == null || _controller == null)
			{
				AsmoLogger.Debug(_kDebugModuleName, "Incomplete ApplicationToolsContent Prefab");
				DisposeDisplayedContent();
				return;
			}
			
			TabIcons = communityHubSkin.applicationToolsContentIcons;
		}

		public override void DisposeDisplayedContent()
		{
			Object.Destroy(_root);
			_root = null;
			_controller = null;
		}
		#endregion
	}
}
