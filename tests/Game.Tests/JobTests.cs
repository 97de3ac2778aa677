/*
 * Drives the game's scripts through the example host and checks what they leave in the engine's
 * static state: cameras, active objects, time scale, GUI draws, saved level data and log output.
 * Every test shares that state, so the tests run one at a time and each begins with Play.Start,
 * then feeds commands through Play.Do. The helpers look objects up by name among active ones only.
 * Log captures what Debug.Log writes to the console during one action.
 */
using System;
using System.IO;
using ChartboostSDK;
using MadLevelManager;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the example host, which resets the engine, and plays the job through its scenes.
public class JobTests {
	/// <summary>
	/// GameObject.Find skips inactive objects, so this is false for a hidden object as well as a
	/// missing one.
	/// </summary>
	static bool Active (string name) {
		return GameObject.Find (name) != null;
	}

	/// <summary>
	/// Throws, and so fails the test, if the object is inactive or has no Camera.
	/// </summary>
	static bool CameraOn (string name) {
		return GameObject.Find (name).GetComponent<Camera> ().enabled;
	}

	static string Label (string name) {
		return GameObject.Find (name).GetComponent<UILabel> ().text;
	}

	/// <summary>
	/// The old writer is restored in finally, so a throwing action does not leave later output
	/// captured.
	/// </summary>
	static string Log (Action action) {
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return log.ToString ();
	}

	[Fact]
	public void MapPreviewCountsDownThenShowsThePlayer () {
		Play.Start ("Level 1", 1280, 720, 0);
		// Five frames into the three-second preview the countdown box reads 2; three more seconds
		// end the preview.
		Play.Do ("wait 0.5");
		Assert.True (CameraOn ("MapCamera"));
		Assert.False (CameraOn ("PlayerCamera"));
		Assert.False (Active ("PlayerController"));
		Assert.Equal (new[] { "Box (427, 0, 426, 180) \"2\"" }, GUI.drawn);
		Play.Do ("wait 3");
		Assert.False (CameraOn ("MapCamera"));
		Assert.True (CameraOn ("PlayerCamera"));
		Assert.True (Active ("PlayerController"));
		Assert.Empty (GUI.drawn);
	}

	[Fact]
	public void TrainingMapOpensTheMenuOnce () {
		Play.Start ("Training", 1280, 720, 0);
		// The start dialog holds time at 0 until clicked, so the map preview only runs after this
		// click.
		Play.Do ("click StartDialog");
		Play.Do ("wait 3.5");
		Assert.False (CameraOn ("MapCamera"));
		Assert.False (CameraOn ("PlayerCamera"));
		Assert.True (CameraOn ("MenuCamera"));
		Assert.True (Active ("TrainingMenu"));
		Play.Do ("click TrainingMenu");
		Play.Do ("wait 1");
		Assert.False (Active ("TrainingMenu"));
	}

	[Fact]
	public void StartDialogFreezesTheGameUntilClicked () {
		Play.Start ("Training", 1280, 720, 0);
		Play.Do ("wait 0.1");
		Assert.Equal (0, Time.timeScale);
		Assert.False (Active ("GameGUI"));
		// A click acts with no frame in between, so these asserts see its direct effects.
		Play.Do ("click StartDialog");
		Assert.False (Active ("StartDialog"));
		Assert.True (Active ("GameGUI"));
		Assert.False (CameraOn ("UICamera"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PlayDialogFreezesTheGameUntilClicked () {
		Play.Start ("Training", 1280, 720, 0);
		Play.Do ("click StartDialog");
		Play.Do ("wait 3.5");
		Assert.Equal (0, Time.timeScale);
		Play.Do ("click TrainingMenu");
		Assert.False (Active ("TrainingMenu"));
		Assert.True (CameraOn ("PlayerCamera"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void JoystickFollowsADragOnItsHalf () {
		Play.Start ("Level 1", 1280, 720, 0);
		iJoystick left = GameObject.Find ("LeftJoystick").GetComponent<iJoystick> ();
		Play.Do ("touch 0 Began 5 5");
		Assert.True (left.guiJoystickBackgroundTexture.enabled);
		Assert.Equal (new Rect (10, 10, 60, 60), left.guiJoystickBackgroundTexture.pixelInset);
		// The knob is expected at x 40, which is 30 pixels right of the base, and a drag this long
		// reads as full deflection (1, 0).
		Play.Do ("touch 0 Moved 200 40");
		Assert.Equal (new Rect (40, 10, 60, 60), left.guiJoystickTexture.pixelInset);
		Assert.Equal (new Vector2 (1, 0), left.position);
		Play.Do ("touch 0 Ended 200 40");
		Assert.False (left.guiJoystickBackgroundTexture.enabled);
		Assert.False (left.guiJoystickTexture.enabled);
		Assert.Equal (new Vector2 (0, 0), left.position);

		// Each joystick follows its own finger, whatever the order of the touches.
		Play.Do ("touch 1 Began 900 300");
		Play.Do ("touch 0 Began 100 300");
		Play.Do ("touch 0 Moved 200 300");
		Assert.Equal (new Vector2 (1, 0), left.position);
		Assert.Equal (new Vector2 (0, 0), GameObject.Find ("RightJoystick").GetComponent<iJoystick> ().position);
	}

	[Fact]
	public void JoystickIgnoresTheOtherHalfAndSizesFromDpi () {
		Play.Start ("Level 1", 1280, 720, 100);
		iJoystick left = GameObject.Find ("LeftJoystick").GetComponent<iJoystick> ();
		iJoystick right = GameObject.Find ("RightJoystick").GetComponent<iJoystick> ();
		Play.Do ("touch 0 Began 900 300");
		Assert.False (left.guiJoystickBackgroundTexture.enabled);
		Assert.True (right.guiJoystickBackgroundTexture.enabled);
		// 1.5 times a dpi of 100 times 0.394 gives 59.1 pixels.
		Assert.Equal (1.5f * 100 * 0.394f, right.guiJoystickBackgroundTexture.pixelInset.width);
		// A canceled last touch leaves no touches; the joystick lets go.
		Assert.DoesNotContain ("Error", Log (() => {
			// Canceled drops the last finger after this frame, so the wait runs a frame with no
			// touches; Engine.Call would log any script exception as Error.
			Play.Do ("touch 0 Canceled 900 300");
			Play.Do ("wait 0.1");
		}));
		Assert.False (right.guiJoystickBackgroundTexture.enabled);
	}

	[Fact]
	public void FinishFreezesTimeShowsTheMenuAndStoresTheBestTime () {
		Play.Start ("Level 1", 1280, 720, 0);
		// Stored before the first frame, which is expected to show it in the best time label.
		MadLevelProfile.SetLevelFloat ("Level 1", "bestResultTime", 10);
		Play.Do ("wait 0.1");
		Assert.Equal ("10", Label ("BestResultTime"));
		Assert.False (Active ("FinishMenu"));
		// Ten frames of 0.1 seconds at time scale 1 make a result of about one second, which beats
		// the stored 10.
		Play.Do ("wait 0.9");
		Play.Do ("finish");
		Assert.Equal (0, Time.timeScale);
		Assert.False (Active ("LeftJoystick"));
		Assert.False (Active ("RightJoystick"));
		Assert.True (Active ("FinishMenu"));
		float result = MadLevelProfile.GetLevelFloat ("Level 1", "bestResultTime");
		Assert.Equal (1, result, 3);
		Assert.Equal (result.ToString (), Label ("ResultTime"));
	}

	[Theory]
	[InlineData (0, 1)]
	[InlineData (0.6f, 0.6f)]
	public void BestTimeIsKeptUnlessBeatenOrUnset (float stored, float expected) {
		Play.Start ("Level 1", 1280, 720, 0);
		MadLevelProfile.SetLevelFloat ("Level 1", "bestResultTime", stored);
		Play.Do ("wait 1");
		Play.Do ("finish");
		Assert.Equal (expected, MadLevelProfile.GetLevelFloat ("Level 1", "bestResultTime"), 3);
	}

	[Fact]
	public void FinishMenuCloseCompletesTheLevel () {
		Play.Start ("Level 1", 1280, 720, 0);
		Play.Do ("wait 1");
		Play.Do ("finish");
		Play.Do ("wait 0.1");
		Assert.Equal (0, Time.timeScale);
		// Clicking the finish menu is expected to show an ad, restore time, complete Level 1 and
		// load the level chooser.
		string log = Log (() => Play.Do ("click FinishMenu"));
		Assert.Contains ("Ad:showed", log);
		Assert.Equal (1, Time.timeScale);
		Assert.False (MadLevelProfile.IsLocked ("Level 2"));
		Assert.Equal ("LevelChoose", Application.loadedLevelName);
	}

	[Fact]
	public void LevelStartLoadsTheAds () {
		Play.Start ("Level 1", 1280, 720, 0);
		// The first frame loads the banner and caches both interstitials.
		string log = Log (() => Play.Do ("wait 0.1"));
		Assert.Contains ("AdMob: loaded banner", log);
		Assert.True (FinishScript.interstitial.IsLoaded ());
		Assert.True (Chartboost.hasInterstitial (CBLocation.locationFromName ("Default")));
	}

	[Fact]
	public void ShowAdFallsBackToAdMobAndDoesNothingWhenAdsAreOff () {
		Play.Start ("Level 1", 1280, 720, 0);
		Play.Do ("wait 0.1");
		// The first call uses up the cached Chartboost interstitial; the second finds none and
		// falls back to the AdMob one, which is no longer loaded afterwards.
		FinishScript.showAd ();
		Assert.False (Chartboost.hasInterstitial (CBLocation.locationFromName ("Default")));
		Assert.True (FinishScript.interstitial.IsLoaded ());
		Assert.Contains ("Ad:notShowed", Log (FinishScript.showAd));
		Assert.False (FinishScript.interstitial.IsLoaded ());

		// With ads off, finishing and closing the menu must log nothing from Chartboost and leave
		// the AdMob interstitial loaded.
		Play.Start ("Level 1", 1280, 720, 0);
		GameObject.Find ("Finish").GetComponent<FinishScript> ().isAdEnabled = false;
		Assert.DoesNotContain ("Chartboost", Log (() => {
			Play.Do ("wait 0.1");
			Play.Do ("finish");
			Play.Do ("wait 0.1");
			Play.Do ("click FinishMenu");
		}));
		Assert.True (FinishScript.interstitial.IsLoaded ());
	}

	[Fact]
	public void PauseTogglesWithEscapeOrClickAndOnBackground () {
		Play.Start ("Level 1", 1280, 720, 0);
		// Past the three-second map preview, when pausing is allowed.
		Play.Do ("wait 3.5");
		Play.Do ("key Escape");
		Assert.True (Active ("PauseMenu"));
		Assert.Equal (0, Time.timeScale);
		Play.Do ("click PauseButton");
		Assert.False (Active ("PauseMenu"));
		Assert.Equal (1, Time.timeScale);
		Play.Do ("home");
		Play.Do ("wait 0.1");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Active ("PauseMenu"));
	}

	[Fact]
	public void PauseIsRefusedDuringTheMapCountdown () {
		Play.Start ("Level 1", 1280, 720, 0);
		// This key's frame falls inside the map preview, so the pause menu stays hidden and time
		// keeps running.
		Play.Do ("key Escape");
		Assert.False (Active ("PauseMenu"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ExitDialogTogglesWithEscapeAndQuits () {
		Play.Start ("LevelMenu", 1280, 720, 0);
		// In the level menu Escape opens the exit dialog instead of pausing, and the time scale
		// stays at 1.
		Play.Do ("key Escape");
		Assert.False (Active ("LevelIcons"));
		Assert.True (Active ("ExitDialog"));
		Assert.False (Active ("RateButton"));
		Assert.False (Active ("PauseMenu"));
		Assert.Equal (1, Time.timeScale);
		Play.Do ("key Escape");
		Assert.True (Active ("LevelIcons"));
		Assert.False (Active ("ExitDialog"));
		Play.Do ("key Escape");
		Play.Do ("click UIRoot mainMenuResumePressed");
		Assert.False (Active ("ExitDialog"));
		Play.Do ("click UIRoot mainMenuQuitPressed");
		Assert.True (Application.isQuit);
	}

	[Fact]
	public void RateButtonShowsUntilRatedOnceLevelFiveIsUnlocked () {
		Play.Start ("LevelMenu", 1280, 720, 0);
		// Completing Level 4 unlocks Level 5 in MadLevelProfile.IsLocked, which the rate button is
		// expected to wait for.
		MadLevelProfile.SetCompleted ("Level 4", true);
		Play.Do ("key Escape");
		Assert.True (Active ("RateButton"));
		// Application.OpenURL logs the address, so the log shows which store page was opened.
		Assert.Contains ("market://details?id=com.velvevia.maze", Log (() => Play.Do ("click UIRoot mainMenuRAteAppPressed")));
		Assert.Equal (1, PlayerPrefs.GetInt ("Rated"));
		Assert.False (Active ("RateButton"));
		// Closing and reopening the dialog: once Rated is 1 the button stays hidden.
		Play.Do ("key Escape");
		Play.Do ("key Escape");
		Assert.False (Active ("RateButton"));
	}

	[Fact]
	public void GuiPauseMenuResumesAndGoesToTheMainMenu () {
		Play.Start ("Training", 1280, 720, 0);
		Play.Do ("click StartDialog");
		// The pause box is 640 by 360, centered on the 1280 by 720 screen at (320, 180).
		Play.Do ("key Escape");
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("Box (320, 180, 640, 360) \"\"", GUI.drawn);
		// (400, 300) is expected to hit the resume button and (400, 400) the main menu one.
		Play.Do ("gui 400 300");
		Assert.Equal (1, Time.timeScale);
		Play.Do ("home");
		Play.Do ("wait 0.1");
		Assert.Equal (0, Time.timeScale);
		Play.Do ("gui 400 400");
		Assert.Equal ("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonGoesBackToTheLevelChooser () {
		Play.Start ("Level 1", 1280, 720, 0);
		Play.Do ("wait 3.5");
		Play.Do ("key Escape");
		// The handler must load LevelChoose through MadLevel, since only MadLevel.LoadLevelByName
		// sets currentLevelName.
		Play.Do ("click PauseMenu");
		Assert.Equal ("LevelChoose", Application.loadedLevelName);
		Assert.Equal ("LevelChoose", MadLevel.currentLevelName);
	}
}
