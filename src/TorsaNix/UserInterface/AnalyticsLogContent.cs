/*
 * Builds the analytics log tab of the community hub. LoadDisplayedContent instantiates the prefab
 * the hub skin holds for the given display mode, takes its controller component and gives it the
 * application's analytics log, then sets the tab icons from the skin. DisposeDisplayedContent
 * detaches the log, destroys the instance and clears both references, so a later load can build it
 * again.
 */
#region Using

using TorsaNix.Foundation;
using Preferences = TorsaNix.Foundation.Preferences;
using TorsaNix.Utils;
using UnityEngine;
using TorsaNix.UserInterface;

#endregion

namespace TorsaNix.UserInterface
{
	public class AnalyticsLogContent : CommunityHubContent
	{
		private			AnalyticsLogContentController				_controller = null;

		private const string										_kDebugModuleName = "AnalyticsLogContent";

		#region Layout Management

		public override Layout DisplayedLayout
		{
			get
			{
				return Layout.Tab;
			}
		}
			
		#endregion

		public AnalyticsLogContentController Controller
		{
			get
			{
				return _controller;
			}
		}

		#region CommunityHubContent

		public override void LoadDisplayedContent(Preferences.DisplayMode displayMode)
		{
			// Existing content makes this a no-op, so repeated loads keep a single instance.
			if ((_root != null) || (_controller != null))
				return ;
			
			CommunityHubSkin _skin = CoreApplication.Instance.CommunityHubLauncher.communityHubSkin;

			_root = GameObject.Instantiate<GameObject>(_skin.analyticsLogContentPrefabs[displayMode]);

			_controller = _root.GetComponent<AnalyticsLogContentController>();
            _controller.AnalyticsLog = TorsaNix.Foundation.CoreApplication.Instance.AnalyticsManager.AnalyticsLog;

            // If the prefab lacks a root or controller, the partial content is torn down and no
            // tab icons are assigned.
            if ((_root == null) || (_controller == null))
			{
				GalterixLogger.Debug(_kDebugModuleName, "Incomplete AnalyticsLogContent Prefab");
				DisposeDisplayedContent();
				return ;
			}

			TabIcons = _skin.analyticsLogContentIcons;
		}
		
		public override void DisposeDisplayedContent()
		{
            _controller.AnalyticsLog = null;
            GameObject.Destroy(_root);
			_root = null;
			_controller = null;
		}
		#endregion
	}
}
