/*
 * Drives the example host's scene under xUnit, one RunFrame per step. It checks the HUD, pause
 * dialog, sound toggle, lap results, lap clock and ads through the labels, GUI.drawn, PlayerPrefs
 * and the captured console. LapTimer, GUI_Script, Input, Time, Screen and PlayerPrefs hold static
 * state, so the constructor resets it before each test builds a new scene, and the assembly
 * attribute keeps the tests from running at once.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a scene of the example host, frame by frame.
public class GameTests : IDisposable {

	GameObject[] scene;
	GUI_Script gui;
	StringWriter log = new StringWriter();

	public GameTests(){
		LapTimer.isLevelComp = LapTimer.isLevelFailed = LapTimer.overTime = LapTimer.isUAdShow = false;
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Screen.width = 1280;
		Screen.height = 720;
		Application.loadedLevelName = null;
		// Debug.Log writes to the console, so the ad and level messages land in log for the
		// asserts.
		Console.SetOut(log);
		scene = Program.BuildScene();
		gui = scene[0].GetComponent<GUI_Script>();
	}

	public void Dispose(){
		Program.Send(scene, "OnDisable");
	}

	void Frame(float seconds){
		Time.unscaledDeltaTime = seconds;
		Program.RunFrame(scene);
	}

	// x and y are parts of the screen's width and height.
	void Click(float x, float y){
		Input.mouseDown = true;
		Input.mousePosition = new Vector2(x * Screen.width, y * Screen.height);
		Program.RunFrame(scene);
	}

	void Speed(float metresASecond, string shown, Color color){
		gui.bike.rigidbody.velocity = new Vector3(metresASecond, 0, 0);
		// A zero-length frame leaves the lap clock alone while the HUD redraws the speed.
		Frame(0);
		Assert.Equal(shown, gui.bikeSpeed.text);
		Assert.Equal(color, gui.bikeSpeed.color);
	}

	// The ad shows on the frame after the pause.
	void AssertPausedThenShown(string ad){
		Assert.True(GUI_Script.isPause);
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain(ad, log.ToString());
		Frame(0);
		Assert.Contains(ad, log.ToString());
		GUI_Script.isPause = false;
		Time.timeScale = 1;
	}

	bool Drew(string text){
		return GUI.drawn.Exists(line => line.StartsWith(text));
	}

	[Fact]
	public void HudShowsClockSpeedPlaceAndRanks(){
		LapTimer.myPos = 4;
		LapTimer.rank1 = "Ann";
		LapTimer.rank2 = "Bo";
		LapTimer.rank3 = "Cy";
		LapTimer.rank4 = "Di";
		// 65 s of delta makes totTime 65, shown as 01:05; ten more seconds give 01:15.
		Frame(65);
		Assert.Equal("01:05", gui.time.text);
		Assert.Equal(Color.red, gui.playerPos.color);
		Assert.Equal("Ann Bo Cy Di", gui.rank1.text + " " + gui.rank2.text + " " + gui.rank3.text + " " + gui.rank4.text);
		LapTimer.myPos = 3;
		Frame(10);
		Assert.Equal("01:15", gui.time.text);
		Assert.Equal("3", gui.playerPos.text);
		Assert.Equal(Color.green, gui.playerPos.color);
		Speed(15, "37", Color.green);
		Speed(16, "40", Color.yellow);
		Speed(32, "80", Color.red);
		Assert.True(gui.panel.enabled);
		LapTimer.isLevelFailed = true;
		Frame(0);
		Assert.False(gui.panel.enabled);
		LapTimer.isLevelFailed = false;
		LapTimer.overTime = true;
		Frame(0);
		Assert.False(gui.panel.enabled);
	}

	[Fact]
	public void PauseButtonAndEscapePauseThenAnAdShowsNextFrame(){
		Screen.width = 640;
		Screen.height = 480;
		// On this 640 by 480 screen the click lands at (595.2, 24).
		Click(0.93f, 0.05f);
		AssertPausedThenShown("video ad shown");
		Input.keyDown = KeyCode.Escape;
		Frame(0);
		AssertPausedThenShown("interstitial shown");
		// With the level complete, Escape no longer pauses.
		LapTimer.isLevelComp = true;
		Input.keyDown = KeyCode.Escape;
		Frame(0);
		Assert.False(GUI_Script.isPause);
	}

	[Fact]
	public void PauseDialogResumesRetriesAndGoesToMenu(){
		GUI_Script.isPause = true;
		Time.timeScale = 0;
		// On the default 1280 by 720 screen, (640, 345.6) resumes, (384, 468) retries and (768,
		// 468) goes to the menu.
		Click(0.5f, 0.48f);
		Assert.False(GUI_Script.isPause);
		Assert.Equal(1, Time.timeScale);
		GUI_Script.isPause = true;
		Time.timeScale = 0;
		Click(0.3f, 0.65f);
		Assert.Equal("PlayGame", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Drew("RotateAroundPivot"));
		Click(0.6f, 0.65f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonFlipsSoundOn(){
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Click(0.85f, 0.05f);
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Click(0.85f, 0.05f);
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		PlayerPrefs.SetString("SoundOn", "False");
		// Running Start again keeps a stored False instead of resetting it.
		gui.Start();
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
	}

	[Fact]
	public void LapCompleteShowsCongratulationLeaderboardAndButtons(){
		Frame(70);
		LapTimer.isLevelComp = true;
		Frame(0);
		Assert.True(Drew("Label CONGRATULATION"));
		// A saved time of 70, equal to the lap's, still gets the congratulation; 69, below it,
		// hides it.
		PlayerPrefs.SetInt("time", 70);
		Frame(0);
		Assert.True(Drew("Label CONGRATULATION"));
		PlayerPrefs.SetInt("time", 69);
		PlayerPrefs.SetInt("Player1", 75);
		PlayerPrefs.SetInt("Player4", 5);
		PlayerPrefs.SetString("rank-1", "Ann");
		PlayerPrefs.SetString("rank-4", "Di");
		Frame(0);
		Assert.False(Drew("Label CONGRATULATION"));
		// At 1280 by 720 the name column sits at 0.43 of the width (550.4) and the time column at
		// 0.62 (793.6), with rows at 0.45 and 0.6 of the height; 75 s reads 01 : 15 and 5 s reads
		// 00 :05.
		Assert.True(Drew("Label Ann (x:550.40, y:324.00"));
		Assert.True(Drew("Label 01 : 15 (x:793.60, y:324.00"));
		Assert.True(Drew("Label Di (x:550.40, y:432.00"));
		Assert.True(Drew("Label 00 :05 (x:793.60, y:432.00"));
		Click(0.6f, 0.75f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Click(0.35f, 0.75f);
		Assert.Equal("PlayGame", Application.loadedLevelName);
	}

	[Fact]
	public void LapTimerAddsUpAndStandsStillWhilePausedAndOnceComplete(){
		Frame(1.5f);
		Frame(1.5f);
		Assert.Equal(3, LapTimer.totTime);
		// With timeScale 0, deltaTime is 0, so ten real seconds add nothing to the 1.5 + 1.5 = 3
		// already counted.
		Time.timeScale = 0;
		Frame(10);
		Assert.Equal(3, LapTimer.totTime);
		Time.timeScale = 1;
		LapTimer.isLevelComp = true;
		Frame(10);
		Assert.Equal(3, LapTimer.totTime);
	}

	[Fact]
	public void AdManagerShowsBannerAndEachLoadedInterstitialUntilDisabled(){
		Assert.Contains("banner shown", log.ToString());
		AdManager.showAdMobAd();
		Assert.Contains("interstitial shown", log.ToString());
		// After OnDisable, a loaded interstitial is no longer shown.
		Program.Send(scene, "OnDisable");
		log.GetStringBuilder().Clear();
		AdManager.showAdMobAd();
		Assert.DoesNotContain("interstitial shown", log.ToString());
	}

	[Fact]
	public void SetTimeFormatePadsUpToNine(){
		Assert.Equal("09", gui.setTimeFormate(9));
		// Below ten a zero-padded string comes back; from ten up, the number itself comes back as
		// a float.
		Assert.Equal(10f, gui.setTimeFormate(10));
	}
}
