// One short test a job of ../shared/JOBS.md, played as typed commands on the example's own scenes, then the
// branches they rest on. The engine's state is static: the tests run one at a time, each from a fresh scene.
using System;
using System.IO;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds a scene with Play, drives it through Game.Run, and checks object state or the
/// console log. xUnit makes a new instance per test, so each test gets its own log.
/// </summary>
public class JobTests
{
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// Everything the engine and scripts print, including the Loaded scene lines, goes into log.
	/// </summary>
	public JobTests() { Console.SetOut(log); }

	static void Play(string scene, params string[] commands)
	{
		Game.Start(scene);
		// One frame, so every script has run Start before the commands.
		Run("wait 0.1");
		Run(commands);
	}

	static void Run(params string[] commands) { foreach (var c in commands) Game.Run(c); }
	/// <summary>
	/// Searches inactive objects too, unlike GameObject.Find. Destroyed objects are removed from
	/// the list, so they give null.
	/// </summary>
	static GameObject Obj(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }
	/// <summary>
	/// Uses activeSelf, so a child under an inactive parent still counts as on.
	/// </summary>
	static bool On(string name) { return Obj(name).activeSelf; }
	static string Label(string name) { return Obj(name).GetComponent<UILabel>().text; }
	static bool Playing(string name) { return Obj(name).GetComponent<AudioSource>().isPlaying; }
	static int Speed { get { return PlayerPrefs.GetInt("speed"); } }
	/// <summary>
	/// Reading material makes the renderer's instance copy, whose name gains (Instance).
	/// </summary>
	static string Material(string name) { return Obj(name).GetComponent<Renderer>().material.name; }
	static TouchZone Zone { get { return Obj("Pause").GetComponent<TouchController>().GetZoneOrNull("Pause"); } }
	/// <summary>
	/// Counts over the whole log, so loads from an earlier Play in the same test count too.
	/// </summary>
	int Loads(string scene) { return log.ToString().Split('\n').Count(l => l.Trim() == "Loaded scene " + scene); }

	static int Ads(params string[] commands)
	{
		// interstitials is never reset by Game.Start, so only the change across these commands is
		// counted.
		int before = AdMediator.interstitials;
		Run(commands);
		return AdMediator.interstitials - before;
	}

	[Fact]
	public void AdsAfterStartAndOnResume()
	{
		Play("MainMenuIntro");
		// Each command is one 0.1 s frame except wait. After Play and these commands about 3.0 s
		// have passed and no ad is expected; after wait 0.4 it is about 3.4 s and one ad.
		Assert.Equal(0, Ads("pause", "resume", "wait 2.7"));
		Assert.Equal(1, Ads("wait 0.4"));
		Assert.Equal(0, Ads("pause", "resume"));
		// A second pause and resume must show no ad and log this line.
		Assert.Contains("Won't show ad. Safety first!", log.ToString());
		Assert.Equal(1, Ads("wait 5.1", "pause", "resume"));
	}

	[Fact]
	public void AdsOnSceneChanges()
	{
		Play("MainMenuIntro");
		// Seven loads among menus and intros are expected to show no ad; each call below then
		// expects exactly one.
		Assert.Equal(0, Ads("load MainMenu", "load MainGameIntro", "load MainGameIntro", "load TrainSelect", "load LevelScene", "load MainMenu", "load LevelScene"));
		Assert.Equal(1, Ads("load Level1", "load Level1"));
		Assert.Equal(1, Ads("load LevelScene"));
		Assert.Equal(1, Ads("load LevelScene"));
		Assert.Equal(1, Ads("load MainMenuIntro", "load MainMenuIntro"));
		// Reloading MainMenuIntro twice must still leave exactly one AppChair.
		Assert.Single(Engine.objects, o => o.name == "AppChair");
	}

	[Fact]
	public void CrashStopsTheTrainAndShowsLevelFail()
	{
		// speed is set first so the test can see the crash reset it to 0.
		Play("Level1", "pref speed 5", "enter GreenBox1", "hit Rock");
		Assert.False(Playing("Train"));
		Assert.Equal(0, Speed);
		Assert.Equal("Crash", Obj("Train").tag);
		Assert.True(Playing("Rock"));
		Assert.True(On("LevelFail"));
	}

	[Fact]
	public void WidgetSizeIsRounded()
	{
		Play("Level1");
		Assert.Equal(120, Obj("Widget").GetComponent<UIWidget>().width);
		Assert.Equal(40, Obj("Widget").GetComponent<UIWidget>().height);
	}

	[Fact]
	public void LevelFinishTypesThenCompletesTheLevel()
	{
		Play("Level2");
		// SetActive wakes the end screen's AutoType through Engine.Activate.
		Obj("LevelFinish").SetActive(true);
		Run("wait 0.5");
		var text = Obj("LevelFinish").GetComponent<GUIText>();
		// With the width fixed at 1920, this is 1920 / 30 = 64.
		Assert.Equal(Screen.width / 30, text.fontSize);
		// Half a second in, only part of the text is expected.
		Assert.InRange(text.text.Length, 1, 3);
		Run("wait 9");
		Assert.True(MadLevelProfile.IsCompleted("Level2"));
		Assert.Equal("LevelScene", Application.loadedLevelName);
	}

	[Fact]
	public void LevelFailKeepsTheCrashAndReloads()
	{
		Play("Level1");
		Obj("LevelFail").SetActive(true);
		Run("wait 1");
		Assert.Equal("Crash", Obj("Train").tag);
		Run("wait 8");
		// Two loads: the one from Play and the reload after the fail.
		Assert.Equal(2, Loads("Level1"));
		Assert.Equal("Train", Obj("Train").tag);
	}

	[Fact]
	public void EndScreenButtons()
	{
		// Next in Level1 goes to Level2, the next name in MadLevel.levelNames. The later count of
		// 2 expects Next in Level2 to load nothing, and Restart to reload it.
		Play("Level1", "click Next");
		Assert.Equal("Level2", Application.loadedLevelName);
		Run("click Next", "click Restart");
		Assert.Equal(2, Loads("Level2"));
		Run("click Menu");
		Assert.Equal("LevelScene", Application.loadedLevelName);
	}

	[Fact]
	public void PauseTouchSwapsTheZoneImages()
	{
		Play("Level1", "touch Pause");
		// One touch is a press frame followed by a release frame.
		Assert.Equal("PauseOn", Zone.pressedImg.name);
		Assert.Equal("PauseOn", Zone.releasedImg.name);
		Run("touch Pause");
		Assert.Equal("PauseOff", Zone.pressedImg.name);
	}

	[Fact]
	public void PauseTogglesOnTouchEndWhenAsked()
	{
		Play("Level1");
		// With toggleOnTouchEnd set, the press alone must leave the images as they were, and the
		// release must toggle them.
		Obj("Pause").GetComponent<CFTouchZoneToggler>().toggleOnTouchEnd = true;
		Zone.Press();
		Run("wait 0.1");
		Assert.Equal("PauseOff", Zone.pressedImg.name);
		Zone.Release();
		Run("wait 0.1");
		Assert.Equal("PauseOn", Zone.pressedImg.name);
	}

	[Fact]
	public void CameraKeysStepWrapAndLeave()
	{
		Play("Level1");
		// Starts on Camera1; three C presses wrap back to it.
		Assert.Equal(new[] { true, false, false }, new[] { On("Camera1"), On("Camera2"), On("Camera3") });
		Run("key C");
		Assert.Equal(new[] { false, true, false }, new[] { On("Camera1"), On("Camera2"), On("Camera3") });
		Run("key C", "key C");
		Assert.Equal(new[] { true, false, false }, new[] { On("Camera1"), On("Camera2"), On("Camera3") });
		Run("key Escape");
		Assert.Equal("LevelScene", Application.loadedLevelName);
	}

	[Fact]
	public void StationCameraSwapsBackThreeSecondsAfterLeaving()
	{
		Play("Level1", "enter Station");
		Assert.True(On("CutCam"));
		Assert.False(On("Cameras"));
		// After the exit, 2.8 s is expected to be too soon for the swap back, and 3.2 s enough.
		Run("exit Station", "wait 2.8");
		Assert.True(On("CutCam"));
		Run("wait 0.4");
		Assert.False(On("CutCam"));
		Assert.True(On("Cameras"));
	}

	[Fact]
	public void StationCameraIgnoresEndScreensAndOtherParts()
	{
		// Play runs twice in one test. The first run checks that the station does nothing after
		// RedBox; the second starts again from a fresh Level1.
		Play("Level1", "enter RedBox", "enter Station");
		Assert.False(On("CutCam"));
		Play("Level1", "enter Station");
		// Wagon is made outside any scene build and parented to Train. It then sends an exit
		// straight to the station, bypassing Run's inside list, and CutCam must stay on.
		var wagon = new GameObject("Wagon");
		wagon.transform.parent = Obj("Train").transform;
		Obj("Station").SendMessage("OnTriggerExit", wagon.AddComponent<Collider>());
		Run("wait 3.5");
		Assert.True(On("CutCam"));
	}

	[Fact]
	public void DestinationCounts()
	{
		Play("Level1", "enter Destination");
		Assert.Equal("1/3", Label("Counter"));
		Assert.True(Playing("Depot"));
		// Destroy takes effect at the end of the frame, and the destroyed object leaves
		// Engine.objects.
		Assert.Null(Obj("Destination"));
	}

	[Fact]
	public void MergeTakesTheLeftTrackAndLocksBothSwitches()
	{
		Play("Level1", "enter Merge");
		Assert.True(On("TrackLeft"));
		Assert.False(On("TrackRight"));
		Run("key LeftArrow");
		Assert.False(On("TrackLeft2"));
		Run("key RightArrow");
		Assert.True(On("TrackLeft"));
	}

	[Fact]
	public void ResetUnlocksTheSwitches()
	{
		Play("Level1", "enter Merge", "enter Reset", "key RightArrow");
		Assert.True(On("TrackRight"));
		Assert.False(On("TrackLeft"));
	}

	[Fact]
	public void GoodBoxesCountDownToTheFinish()
	{
		// Each green box is expected to vanish at once and change the counter; the third shows
		// LevelFinish and zeroes speed.
		Play("Level1", "pref speed 5", "enter GreenBox1");
		Assert.Null(Obj("GreenBox1"));
		Assert.True(Playing("Train"));
		Assert.True(Playing("Counter"));
		Assert.Equal("2/3", Label("Counter"));
		Run("enter GreenBox2");
		Assert.Equal("1/2", Label("Counter"));
		Run("enter GreenBox3");
		Assert.True(On("LevelFinish"));
		Assert.Equal(0, Speed);
	}

	[Fact]
	public void BackgroundFollowsTheTrain()
	{
		// The pref is set first and the scene is then loaded again, so the rebuilt scene sees the
		// new value.
		Play("LevelScene", "pref train 1", "load LevelScene", "wait 0.1");
		Assert.Equal("Train1Background", Obj("Background").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void MainGameIntroIsMarkedCompleted()
	{
		Play("MainMenuIntro", "load MainGameIntro", "wait 0.1");
		Assert.True(MadLevelProfile.IsCompleted("MainGameIntro"));
	}

	[Fact]
	public void MainMenuKeys()
	{
		Play("MainMenu", "key R", "key M", "key S");
		// The R and M keys are expected to open two store links, and S to load TrainSelect.
		Assert.Contains("Opened URL https://play.google.com/store/apps/details?id=com.example.railgame", log.ToString());
		Assert.Contains("Opened URL https://play.google.com/store/apps/developer?id=Example+Developer", log.ToString());
		Assert.Equal("TrainSelect", Application.loadedLevelName);
		// Escape is expected to send a message with no receiver and then quit.
		Play("MainMenu", "key Escape");
		Assert.Contains("SendMessage Local has no receiver!", log.ToString());
		Assert.True(Engine.quit);
	}

	[Fact]
	public void PassengersBoardAfterFiveSeconds()
	{
		// Passengers are expected to board 5 s after the train stops. The second Play shows the
		// same result without entering PassCheckpoint.
		Play("Level1", "enter Station", "enter Front", "enter End", "enter PassCheckpoint");
		Assert.Equal("TransparentOrange (Instance)", Material("PassCheckpoint"));
		Run("wait 5.2");
		Assert.Null(Obj("Passenger1"));
		Assert.Equal("TransparentGreen (Instance)", Material("PassCheckpoint"));
		Assert.Equal("3/3", Label("Counter"));
		Assert.True(On("LevelFinish"));
		Play("Level1", "enter Station", "enter Front", "enter End", "wait 5.2");
		Assert.Null(Obj("Passenger1"));
		Assert.Equal("3/3", Label("Counter"));
	}

	[Fact]
	public void BoardingWaitRestartsAndASecondStopAddsNothing()
	{
		// Leaving and re-entering Front after 4 s restarts the wait, so the passengers are still
		// there 8 s in and gone 1.5 s later. A second stop must not raise the count past 3/3.
		Play("Level1", "enter Station", "enter Front", "enter End", "enter PassCheckpoint", "wait 4", "exit Front", "enter Front", "wait 4");
		Assert.NotNull(Obj("Passenger1"));
		Run("wait 1.5");
		Assert.Null(Obj("Passenger1"));
		Run("exit Front", "exit End", "enter Front", "enter End", "wait 5.5");
		Assert.Equal("3/3", Label("Counter"));
		Assert.Equal("TransparentGreen (Instance)", Material("PassCheckpoint"));
	}

	[Fact]
	public void BadBoxFailsTheLevel()
	{
		Play("Level1", "pref speed 5", "enter RedBox");
		Assert.Null(Obj("RedBox"));
		Assert.Equal(0, Speed);
		Assert.True(On("LevelFail"));
	}

	[Fact]
	public void ArrowsSwitchTracksUntilTheTrainIsOnTheSwitch()
	{
		Play("Level1");
		Assert.False(On("TrackLeft"));
		Run("key LeftArrow");
		Assert.True(On("TrackLeft"));
		Assert.False(On("TrackRight"));
		Run("key RightArrow", "enter Switch", "key LeftArrow");
		Assert.False(On("TrackLeft"));
		Assert.False(On("TrackLeft2"));
	}

	[Fact]
	public void SkinFollowsTheTrain()
	{
		Play("Level1", "pref train 1", "load Level1", "wait 0.1");
		Assert.False(On("Train0"));
		Assert.True(On("Train1"));
		Assert.All(new[] { "Bogie1", "Bogie2" }, b => Assert.Equal("BogieTexture1", Obj(b).GetComponent<Renderer>().material.mainTexture.name));
	}

	[Fact]
	public void CounterFinishesTheLevelOnce()
	{
		Play("Level1", "pref speed 5");
		// CountInc is called directly, without a frame. The timer label must stay put after the
		// finish, and a hidden LevelFinish must stay hidden on a repeat.
		var counter = Obj("Counter").GetComponent<textScript>();
		counter.CountInc(2);
		Assert.Equal("2/3", Label("Counter"));
		Assert.False(On("LevelFinish"));
		counter.CountInc(3);
		Assert.True(On("LevelFinish"));
		Assert.Equal(0, Speed);
		string time = Label("Timer");
		Run("wait 1");
		Assert.Equal(time, Label("Timer"));
		Obj("LevelFinish").SetActive(false);
		counter.CountInc(3);
		Assert.False(On("LevelFinish"));
	}

	[Fact]
	public void CountdownPadsSecondsAndFailsAtZero()
	{
		// Play's frame plus 524 frames puts the clock at about 52.5 s; 68 s more is expected to
		// reach zero and fail.
		Play("Level1", "wait 52.4");
		Assert.Equal("1:07", Label("Timer"));
		Run("pref speed 5", "wait 68");
		Assert.True(On("LevelFail"));
		Assert.Equal("00:00", Label("Timer"));
		Assert.Equal(0, Speed);
		Assert.False(Playing("Camera1"));
	}

	[Fact]
	public void CountdownStopsWhenTheLevelEnds()
	{
		Play("Level1", "enter RedBox");
		string time = Label("Timer");
		// After the fail, a second of frames must not change the label.
		Run("wait 1");
		Assert.Equal(time, Label("Timer"));
	}

	[Fact]
	public void InputFieldGetsItsUIInput()
	{
		Play("Level1");
		// UIInputOnGUI is expected to bring a UIInput with it.
		Assert.NotNull(Obj("Input").GetComponent<UIInput>());
	}
}
