/*
 * Runs the background screen behind the menus. The first Start in the app's lifetime fires the
 * boot animation, and OnIntroComplete, called from the intro clip, opens the main menu unless a
 * menu is already up. StartTransitionToGamescene fires the exit trigger and hands the caller's
 * callback to the planet animation. The remaining public methods play or stop intro sounds and
 * menu music through AudioInterface.
 */
using LorvaTor;
using LorvaTor.Audio;
using LorvaTor.ScreenModule;
using UnityEngine;


public class BackgroundScreen : BaseScreen {

	/// <summary>
	/// Static, so it is shared by every instance and kept when the screen is reloaded; only the
	/// first Start to run sees true and plays the boot animation.
	/// </summary>
	private static bool m_IsAppBooting = true;

	[Header("References")]
	[SerializeField] private Animator m_Animator;
	[SerializeField] private PlanetAnimation PlanetAnimation;

	public void Start () {
		if (m_IsAppBooting) {
			m_IsAppBooting = false;
			m_Animator.SetTrigger("AppBoot");
		}
	}

	public bool IsIntroCompleted { get; private set; }
	// call from animation clip at the end of the intro
	public void OnIntroComplete() {
		ScreenManager screenManager = MonoSingleton<ScreenManager>.Instance;
		// Opens the main menu only if neither it nor the tutorial selection screen is already
		// shown, so no second menu is stacked on top.
		if (!screenManager.IsScreenShown(EScreen.MainMenuScreen) && !screenManager.IsScreenShown(EScreen.TutorialSelectionScreen)) {
			screenManager.ShowScreen(EScreen.MainMenuScreen);
		}
		IsIntroCompleted = true;
	}

	public void StartTransitionToGamescene (System.Action aCallback) {
		m_Animator.SetTrigger ("Exit");
		this.PlanetAnimation.ActivatePlanetAnim (aCallback);
	}

	public override bool OnBackButtonClick() {
		return false;
	}

	public void PlayPlanetPan () {
		AudioInterface.PlaySound ("SFX_INTRO_PLANET_PAN");
	}

	public void PlaySplashText () {
		AudioInterface.PlaySound ("SFX_INTRO_SPLASH_TEXT");
	}

	public void PlayIntroPad () {
		AudioInterface.PlayMusic ("SFX_INTRO_PAD_01");
	}


	public void PlayMenuReveal () {
		AudioInterface.PlaySound ("SFX_INTRO_SPLASH_PLANET_MENU_REVEAL");
	}

	public void PlayMusic () {
		// Cuts the planet pan sound before the menu music starts; the IsPlaying check below keeps
		// already running menu music from restarting.
		if (AudioInterface.IsPlaying ("SFX_INTRO_PLANET_PAN")) {
			AudioInterface.StopSound ("SFX_INTRO_PLANET_PAN");
		}

		if (!AudioInterface.IsPlaying ("Music_Menu")) {
			AudioInterface.PlayMusic ("Music_Menu");
		}
	}

	public void PlayTerraformingText () {
		AudioInterface.PlaySound ("SFX_INTRO_SPLASH_TERRAFORMING_TEXT");
	}

	public void PlayPlanetWhoosh () {
		AudioInterface.PlaySound ("SFX_INTRO_SPLASH_PLANET_WHOOSH");
	}
}
