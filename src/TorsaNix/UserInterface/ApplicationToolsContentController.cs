/*
 * Drives the tools panel. Start enables the old-debug-screen button only in debug builds and the
 * FPS button only when a DebugFPSCounter exists in the scene. It also fills the extension dropdown
 * with every EGameExtension name except None. Button callbacks then toggle the debug screen, the
 * FPS counter, achievements and the cheat-unlock flag of the extension currently selected. The
 * selection is recovered by parsing the dropdown option text back into the enum, so option texts
 * must be exact enum names.
 */
using TorsaNix.Store;
using LorvaTor;
using LorvaTor.AchievementModule;
using LorvaTor.ScreenModule;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace TorsaNix.UserInterface
{
	public class ApplicationToolsContentController : MonoBehaviour
	{
		#region Properties
		[SerializeField] private Button _toggleOldDebugScreenButton;
		[SerializeField] private Button _toggleFPSCounterButton;
		
		[SerializeField] private TMP_Dropdown _ExtensionDropdown;
		[SerializeField] private TextMeshProUGUI ExtensionButtonText;
		#endregion

		#region private data members
		private DebugFPSCounter _debugFPSCounter;
		/// <summary>
		/// This is set only through OnExtensionChanged.
		/// </summary>
		private EGameExtension selectedExtension;
		#endregion

		#region Unity Behaviour
		private void Start()
		{
			// For toggle buttons that should be active only in debug mode
			_toggleOldDebugScreenButton.interactable = Debug.isDebugBuild;
			
			_debugFPSCounter = FindObjectOfType<DebugFPSCounter>();
			_toggleFPSCounterButton.interactable = _debugFPSCounter != null;

			// init extension selection
			var inputEnumValues = new System.Collections.Generic.List<string>();
			foreach (EGameExtension inputEnumValue in typeof(EGameExtension).GetEnumValues()) 
			{
				// None is skipped, so dropdown index 0 maps to the first real extension rather
				// than to None.
				if (inputEnumValue != EGameExtension.None)
				{
					inputEnumValues.Add(inputEnumValue.ToString());
				}
			}
			_ExtensionDropdown.AddOptions(inputEnumValues);
			// AddOptions appends, so index 0 is an enum name only if the dropdown starts with no
			// options.
			OnExtensionChanged(0);
			UpdateExtensionButtonText();
		}
		#endregion

		#region ButtonCallback
		public void OnToggleOldDebugScreen()
		{
			DebugScreen debugScreen = MonoSingleton<ScreenManager>.Instance.GetScreen(EScreen.DebugScreen) as DebugScreen;
			debugScreen.OnToggleOldDebugScreenDisplay();
		}

		public void OnToggleFPSCounterClicked()
		{
			// This flips the counter relative to its current state rather than tracking a local
			// flag.
			_debugFPSCounter.ForceFPSToggle(!_debugFPSCounter.IsFPSActive());
		}

		public void OnTriggerAllAchievements()
		{
			AchievementManager.TriggerAllAchievements();
		}

		public void OnUnlockAllAchievements()
		{
			AchievementManager.UnlockAllAchievements();
		}

		public void OnToggleUnlockExtension()
		{
			// This inverts the current cheat-unlock flag, then refreshes the label so it describes
			// the new state.
			TMStoreManagerHelper.GetExtension(StoreManager.Instance, selectedExtension).UnlockedViaCheats 
				= !TMStoreManagerHelper.GetExtension(StoreManager.Instance, selectedExtension).UnlockedViaCheats;
			UpdateExtensionButtonText();
		}

		public void OnExtensionChanged(int @extension)
		{
			// The index is turned back into a value through the option text. For example, index 0
			// yields the first non-None member.
			selectedExtension = (EGameExtension)System.Enum.Parse(typeof(EGameExtension), _ExtensionDropdown.options[@extension].text);
			UpdateExtensionButtonText();
		}

		public void UpdateExtensionButtonText()
		{
			// The label names the action the next click performs: "Lock Extension" while the
			// extension is unlocked through cheats.
			ExtensionButtonText.text = TMStoreManagerHelper.GetExtension(StoreManager.Instance, selectedExtension).UnlockedViaCheats ? "Lock Extension" : "Unlock Extension"; 
		}
		#endregion
	}
}
