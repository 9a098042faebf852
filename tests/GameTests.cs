/*
 * Drives the game through text commands passed to Program.Run and checks the scenes, saved prefs,
 * static fields and console text that result. Each test gets a fresh instance whose constructor
 * sends console output into one buffer, resets time scale and platform, and calls Program.Start,
 * so each test begins on the title level. Run feeds its lines in order and returns everything
 * printed since the constructor, not only the new lines, so counts over its text include earlier
 * commands. The helpers look objects up by exact name: Shown checks for one, Objects counts them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of the game, driven by the example's commands; the engine's state is static, so they run one at a time.
public class GameTests {
	/// <summary>
	/// Never cleared within a test, so it holds all console text from the constructor on.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public GameTests () {
		Console.SetOut (output);
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Program.Start ();
	}

	/// <summary>
	/// Returns the whole buffer. For example, Count over the third Run in the store test sees the
	/// four "open " lines from the Android and iPhone taps, so four means the LinuxPlayer taps
	/// opened nothing.
	/// </summary>
	string Run (params string[] lines) {
		foreach (string line in lines)
			Program.Run (line);
		return output.ToString ();
	}

	/// <summary>
	/// Split gives one more piece than there are non-overlapping matches, so "a x a" split on "a"
	/// gives three pieces and a count of 2.
	/// </summary>
	static int Count (string text, string part) { return text.Split (part).Length - 1; }

	static int Objects (string name) { return GameObject.FindObjectsOfType<GameObject> ().Count (o => o.name == name); }

	/// <summary>
	/// In Unity, GameObject.Find returns only active objects, so an inactive object counts as not
	/// shown.
	/// </summary>
	static bool Shown (string name) { return GameObject.Find (name) != null; }

	// Level 1 of the game, loaded again until its special cans are two different cans.
	void PlayLevelOne () {
		CansLevel.SelectedLevel = 1;
		// The check runs before each reload, and after 30 tries the loop gives up and leaves the
		// assertions that follow to fail.
		for (int i = 0; i < 30 && !(Shown ("explosive") && Shown ("extra")); i++)
			Run ("load cansGamePLay", "wait 0.1");
	}

	[Fact]
	public void TitleScreenLoadsTheMenuAfterNineSecondsOrATap () {
		// Nine seconds is the switch point: 8.9 still shows the title and 8.9 + 0.2 = 9.1 reaches
		// the menu.
		Run ("wait 8.9");
		Assert.Equal ("title", Application.loadedLevelName);
		Run ("wait 0.2");
		Assert.Equal ("menu", Application.loadedLevelName);
		Run ("load title", "tap Main Camera");
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayOpensTheLevelSelection () {
		Run ("load menu", "tap play");
		Assert.Equal ("CansLevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonsMuteAndUnmuteAndTheChoiceHolds () {
		Run ("load menu", "tap Sound ON Button");
		Assert.Equal (0, AudioListener.volume);
		Assert.False (Shown ("Sound ON Button"));
		// The reload and one short wait let the new menu read the saved mute choice and show the
		// Off button.
		Run ("load menu", "wait 0.1");
		Assert.Equal (0, AudioListener.volume);
		Assert.True (Shown ("Sound Off Button"));
		Run ("tap Sound Off Button");
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Shown ("Sound ON Button"));
		Assert.False (Shown ("Sound Off Button"));
	}

	[Fact]
	public void RateAndMoreOpenTheStoreOfThePlatformOnly () {
		string text = Run ("load menu", "platform Android", "tap Rate", "tap More");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.tossgame", text);
		Assert.Contains ("open market://details?id=com.example.cangame", text);
		text = Run ("platform IPhonePlayer", "tap Rate", "tap More");
		Assert.Contains ("open itms-apps://itunes.apple.com/app/id000000000", text);
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", text);
		Assert.Equal (4, Count (Run ("platform LinuxPlayer", "tap Rate", "tap More"), "open "));
	}

	[Fact]
	public void EscapeQuits () {
		Assert.Contains ("the application quits", Run ("load menu", "key Escape"));
	}

	[Fact]
	public void TheMenuStartsTheAdSdkAndShowsAnInterstitial () {
		string text = Run ("load menu", "wait 0.1");
		Assert.Contains ("ads start for YOUR_HEYZAP_PUBLISHER_ID, flags 0", text);
		Assert.Contains ("ads show interstitial default", text);
	}

	[Fact]
	public void LevelPagesShowTheirLocksAsSaved () {
		// Level3 is on page one and Level12 is on page two, so each page has one saved level whose
		// lock must be hidden.
		PlayerPrefs.SetInt ("Level3", 1);
		PlayerPrefs.SetInt ("Level12", 1);
		Run ("load CansLevelSelection", "wait 0.1");
		// Loading the selection writes every missing level key as 0, so Level20 exists afterwards
		// as locked.
		Assert.True (PlayerPrefs.HasKey ("Level20"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Level20"));
		Assert.True (Shown ("Lock2") && Shown ("Next"));
		Assert.False (Shown ("Lock3") || Shown ("Level11") || Shown ("Back"));
		Run ("tap Next");
		Assert.True (Shown ("Level11") && Shown ("Lock11") && Shown ("Back"));
		Assert.False (Shown ("Level1") || Shown ("Lock12") || Shown ("Next"));
		// The Home button moves between pages: x = 0.75 on page two and 0.25 on page one.
		Assert.Equal (.75f, GameObject.Find ("Home").transform.position.x);
		Run ("tap Back");
		Assert.True (Shown ("Level1") && Shown ("Lock2") && Shown ("Next"));
		Assert.False (Shown ("Level11") || Shown ("Lock3") || Shown ("Back"));
		Assert.Equal (.25f, GameObject.Find ("Home").transform.position.x);
		Assert.DoesNotContain ("Exception", Run ("tap Next"));
	}

	[Fact]
	public void PickAnUnlockedLevelButNotALockedOne () {
		PlayerPrefs.SetInt ("Level5", 1);
		// Level5 is saved but Level4 is not, so the tap reaches Lock4 and the scene stays put.
		Assert.Contains ("Lock4", Run ("load CansLevelSelection", "tap Level4"));
		Assert.Equal ("CansLevelSelection", Application.loadedLevelName);
		Run ("tap Level5");
		Assert.Equal (5, CansLevel.SelectedLevel);
		Assert.Equal ("cansGamePLay", Application.loadedLevelName);
		Run ("load CansLevelSelection", "tap Home");
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheBackgroundFillsTheScreen () {
		Run ("load CansLevelSelection", "wait 0.1");
		GUITexture background = GameObject.Find ("Background").GetComponent<GUITexture> ();
		// The inset is centred on the screen: an 800 by 480 screen gives -400, -240, and after one
		// frame at 1024 by 768 it gives -512, -384.
		Assert.Equal (new Rect (-400, -240, 800, 480), background.pixelInset);
		Screen.width = 1024;
		Screen.height = 768;
		Run ("wait 0.1");
		Assert.Equal (new Rect (-512, -384, 1024, 768), background.pixelInset);
	}

	[Fact]
	public void OnlyTheSelectedLevelIsShown () {
		CansLevel.SelectedLevel = 5;
		Run ("load cansGamePLay");
		LevelDecider decider = GameObject.Find ("LevelDecider").GetComponent<LevelDecider> ();
		Assert.Equal (new[] { "Level5" }, decider.Levels.Where (l => l.activeSelf).Select (l => l.name));
	}

	[Fact]
	public void OneCanIsExplosiveAndOneGivesABallUnlessNoBallIsLeft () {
		PlayLevelOne ();
		Assert.Equal ("explosive", GameObject.Find ("explosive").GetComponent<Renderer> ().material.name);
		Assert.Equal ("extra ball", GameObject.Find ("extra").GetComponent<Renderer> ().material.name);
		Assert.Null (GameObject.Find ("Level1").GetComponent<ExplosiveCanRenamer> ());
		Run ("load cansGamePLay");
		// Set after the load but before any frame runs, so the level sees no ball left and keeps
		// all three plain can names.
		touchControl.ballCount = 0;
		Run ("wait 0.1");
		Assert.True (Shown ("can1") && Shown ("can2") && Shown ("can3"));
	}

	[Fact]
	public void EachTapThrowsABallUntilNoneIsLeft () {
		CansLevel.SelectedLevel = 1;
		Run ("load cansGamePLay", "tap Level1");
		ballControl ball = GameObject.FindObjectsOfType<ballControl> ().Single ();
		Assert.Equal (new Vector3 (0, -2, -10), ball.transform.position);
		Assert.Equal (new Vector3 (0, 0, 30), ball.GetComponent<Rigidbody> ().velocity);
		Assert.Equal (2, touchControl.ballCount);
		// Four taps in all from a count of 3: three balls are made and the fourth tap, with the
		// count at 0, makes none.
		Run ("tap Level1", "tap Level1", "tap Level1");
		Assert.Equal (0, touchControl.ballCount);
		Assert.Equal (3, Objects ("ball(Clone)"));
	}

	[Fact]
	public void TheBallPlaysOnceAndActsOnSpecialCansAfterTwoSeconds () {
		PlayLevelOne ();
		// After PlayLevelOne two of Level1's cans carry special names, so exactly one child still
		// starts with "can".
		string can = GameObject.Find ("Level1").GetComponentsInChildren<Transform> ().Single (t => t.name.StartsWith ("can")).name;
		Run ("tap Level1", "hit explosive", "hit extra");
		// Within two seconds of the throw, special cans do nothing: there is no force or wings and
		// the count stays at 2.
		Assert.Equal (0, Objects ("force(Clone)") + Objects ("wings(Clone)"));
		Assert.Equal (2, touchControl.ballCount);
		// Two hits on the plain can make one sound line, because the ball plays its sound only
		// once.
		Assert.Equal (1, Count (Run ("hit " + can, "hit " + can), "sound of ball(Clone) plays"));
		// Hitting each special can twice shows each acts once: one force at the ball's position,
		// the count goes from 2 to 3, and one wings that is gone a second later.
		Run ("wait 2", "hit explosive", "hit explosive", "hit extra", "hit extra");
		Assert.Equal (1, Objects ("force(Clone)"));
		Assert.Equal (new Vector3 (0, -2, -10), GameObject.Find ("explosion(Clone)").transform.position);
		Assert.Equal (3, touchControl.ballCount);
		Assert.Equal (1, Objects ("wings(Clone)"));
		Run ("wait 1");
		Assert.Equal (0, Objects ("wings(Clone)"));
	}

	[Fact]
	public void ABallLeavingTheScreenGoesAndTheLastShowsTheBestScore () {
		CansLevel.SelectedLevel = 1;
		Run ("load cansGamePLay", "tap Level1", "out");
		Assert.Equal (0, Objects ("ball(Clone)"));
		// The third tap uses the last ball, so leaving the screen now takes about three seconds:
		// at 2.9 nothing has moved, and at 3.1 the camera jumps to the best-score view and one
		// ball goes.
		Run ("tap Level1", "tap Level1", "out", "wait 2.9");
		Assert.Equal (2, Objects ("ball(Clone)"));
		Assert.Equal (new Vector3 (0, 0, -10), GameObject.Find ("Main Camera").transform.position);
		Run ("wait 0.2");
		Assert.Equal (new Vector3 (-6.02f, 4.61f, -28.16f), GameObject.Find ("Main Camera").transform.position);
		Assert.Equal (1, Objects ("ball(Clone)"));
	}

	[Fact]
	public void PauseResumeRestartAndHome () {
		CansLevel.SelectedLevel = 1;
		// The first tap only hides the button and shows an ad; time keeps running and no menu
		// opens.
		string text = Run ("load cansGamePLay", "tap pause");
		Renderer button = GameObject.Find ("pause").GetComponent<Renderer> ();
		Assert.False (button.enabled);
		Assert.Contains ("ads show interstitial default", text);
		Assert.Equal (1, Time.timeScale);
		text = Run ("wait 0.6", "tap pause");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Objects ("pauseMenu(Clone)"));
		// One "ads show" in the whole buffer means the second tap, which does pause, showed no
		// further ad.
		Assert.Equal (1, Count (text, "ads show"));
		Run ("tap resume");
		Assert.Equal (1, Time.timeScale);
		Assert.True (button.enabled);
		Assert.Equal (0, Objects ("pauseMenu(Clone)"));
		Assert.Equal (3, touchControl.ballCount);
		Run ("tap pause", "wait 1", "tap restart");
		// Counts over all output: the first load plus the restart make two loads.
		Assert.Equal (2, Count (output.ToString (), "level cansGamePLay loads"));
		Assert.Equal (1, Time.timeScale);
		Run ("wait 0.1", "tap pause", "wait 1", "tap home");
		Assert.Equal ("menu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TheGuiButtonGoesBackToTheLevelSelection () {
		CansLevel.SelectedLevel = 1;
		Run ("load cansGamePLay", "tap GoBackToGameMenu");
		Assert.Equal ("CansLevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void ModeSelectionLoadsAtOnceOffAndroidAndByTapOnAndroid () {
		Run ("load levelSelection", "wait 0.02");
		Assert.Equal ("cansGamePLay", Application.loadedLevelName);
		// On Android the mode screen waits for a tap, and a tap right after loading is ignored
		// until a short delay has passed.
		Run ("platform Android", "load levelSelection", "tap can");
		Assert.Equal ("levelSelection", Application.loadedLevelName);
		Run ("wait 0.2", "tap can");
		Assert.Equal ("cansGamePLay", Application.loadedLevelName);
		Run ("load levelSelection", "wait 0.3", "tap target");
		Assert.Equal ("targetsGamePLay", Application.loadedLevelName);
	}

	[Fact]
	public void TheBulletMovesOneUnitEachFrame () {
		Run ("load targetsGamePLay", "wait 0.1");
		Assert.Equal (5, GameObject.Find ("bullet").transform.position.x);
	}

	[Fact]
	public void AWrongCommandOrNameSaysSo () {
		// None of these lines changes the level, so the test still ends on the title loaded by the
		// constructor.
		string text = Run ("jump", "tap nothing", "key Space", "load nowhere", "hit Main Camera");
		Assert.Contains ("cannot read: jump", text);
		Assert.Contains ("no active object named nothing", text);
		Assert.Contains ("cannot read: key Space", text);
		Assert.Contains ("level nowhere is not in the build", text);
		Assert.Contains ("no ball is in play", text);
		Assert.Equal ("title", Application.loadedLevelName);
	}
}
