// The Unity player's part and no more: builds the scenes in code, loads the first, runs frames of 0.1 s
// and plays the commands typed one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MadLevelManager;
using UnityEngine;

/// <summary>
/// Drives the engine from text: Start registers the scenes in build order and loads one, and Run
/// turns each command into one or more Engine frames. Frame adds trigger-stay messages for every
/// object kept in inside between an enter and an exit.
/// </summary>
public static class Game
{
	// What the train's body is inside: OnTriggerStay goes out every frame until exit.
	static readonly List<GameObject> inside = new List<GameObject>();

	public static void Main()
	{
		// The loop ends at the end of input, or once Application.Quit has set Engine.quit.
		Start("MainMenuIntro");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start(string first)
	{
		// Reset destroys every object and clears scenes, prefs and the clock, so Start can run
		// again, as the tests do once per Play. inside is cleared because the objects it held are
		// gone.
		Engine.Reset();
		inside.Clear();
		// The order of these adds is the build order: MainMenuIntro is 0, LevelScene 4, Level1 5
		// and Level2 6. A numeric load argument and Application.LoadLevel(int) use these indices.
		Engine.scenes.Add(("MainMenuIntro", () => Make("AppChair").AddComponent<AppChair>()));
		// The assignment is the lambda's statement, so the receiver is a separate root object
		// built in the same scene.
		Engine.scenes.Add(("MainMenu", () => Make("MainMenu").AddComponent<MainMenu>().mReciever = Make("Receiver")));
		Engine.scenes.Add(("MainGameIntro", () => Make("LevelComplete").AddComponent<LevelComplete>()));
		Engine.scenes.Add(("TrainSelect", () => { }));
		Engine.scenes.Add(("LevelScene", LevelSelect));
		Engine.scenes.Add(("Level1", Level));
		Engine.scenes.Add(("Level2", Level));
		// With this order, Level1's next level is Level2 and Level2 has none.
		MadLevel.levelNames = new[] { "Level1", "Level2" };
		Engine.Load(Engine.scenes.FindIndex(s => s.name == first));
	}

	static GameObject Make(string name, GameObject parent = null)
	{
		var g = new GameObject(name);
		// Without a parent the object is a root. Engine.Load only destroys roots that are not
		// kept, and takes their children down with them.
		if (parent) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Trigger(string name, GameObject parent = null)
	{
		var g = Make(name, parent);
		// The Collider is what enter, exit and hit look for, and what Both hands to each side.
		g.AddComponent<Collider>();
		return g;
	}

	static void LevelSelect()
	{
		var background = Make("Background");
		background.AddComponent<SpriteRenderer>();
		// BackgroundFollowsTheTrain expects the second sprite after pref train 1.
		background.AddComponent<LevelBackground>().mSprites = new[] { new Sprite { name = "Train0Background" }, new Sprite { name = "Train1Background" } };
	}

	static GameObject EndScreen(string name, string text, GameObject train)
	{
		var g = Make(name);
		// The end screen is deactivated before any script is added, so AutoType gets no Awake or
		// OnEnable at scene load. A later SetActive(true) wakes it through Engine.Activate.
		g.SetActive(false);
		g.AddComponent<GUIText>();
		var type = g.AddComponent<AutoType>();
		type.text = text;
		type.Train = train;
		return g;
	}

	static SingleToDoubleTrack Switch(string name, string left, string right)
	{
		var s = Trigger(name).AddComponent<SingleToDoubleTrack>();
		s.left = Make(left);
		s.right = Make(right);
		// An empty array rather than null, for switches whose trash is not set below; Level
		// replaces switch1's.
		s.trash = new GameObject[0];
		return s;
	}

	// One gameplay layout for Level1 and Level2.
	static void Level()
	{
		var train = Make("Train");
		train.tag = "Train";
		train.AddComponent<AudioSource>();
		var skin = train.AddComponent<SkinSelect>();
		skin.mTrains = new[] { Make("Train0", train), Make("Train1", train) };
		skin.mBogie = new[] { Make("Bogie1", train), Make("Bogie2", train) };
		// Each bogie gets its own Renderer with a fresh Material, whose mainTexture starts null.
		foreach (var bogie in skin.mBogie) bogie.AddComponent<Renderer>().material = new Material("Bogie");
		skin.mBogieTextures = new Texture[] { new Texture2D { name = "BogieTexture0" }, new Texture2D { name = "BogieTexture1" } };

		var finish = EndScreen("LevelFinish", "Level complete!", train);
		var fail = EndScreen("LevelFail", "Crashed!", train);

		var timerObj = Make("Timer");
		timerObj.AddComponent<UILabel>();
		var countdown = timerObj.AddComponent<timer>();
		countdown.timeCount = 2;
		countdown.gameOver = fail;
		countdown.gamefinish = finish;

		var counter = Make("Counter");
		counter.AddComponent<UILabel>().text = "0/3";
		counter.AddComponent<AudioSource>();
		var text = counter.AddComponent<textScript>();
		text.count = 3;
		text.GameFinish = finish;
		text.Train = train;
		text.timer = timerObj;

		// The trigger body is a child of Train and must keep this name, since Frame and Run find
		// it by name. If it is not found, the trigger commands refuse to run.
		var body = Trigger("Body_Main_01", train);
		var pass = body.AddComponent<PassCheckpoint>();
		pass.Orange = new Material("TransparentOrange");
		pass.Green = new Material("TransparentGreen");
		pass.passengermax = 3;
		pass.GameFinish = finish;
		pass.guiObj = counter;

		var cameras = Make("Cameras");
		var control = cameras.AddComponent<CameraController>();
		control.cameras = new[] { Make("Camera1", cameras), Make("Camera2", cameras), Make("Camera3", cameras) };
		foreach (var cam in control.cameras) cam.AddComponent<Camera>();
		// Camera.main finds the first camera through this tag. Its sound starts here, and
		// CountdownPadsSecondsAndFailsAtZero expects it stopped after the fail.
		control.cameras[0].tag = "MainCamera";
		control.cameras[0].AddComponent<AudioSource>().Play();
		control.GameOver = fail;
		control.Train = train;
		var cutCam = Make("CutCam");
		cutCam.AddComponent<Camera>();
		// CutCam starts inactive; the station tests expect it on while the train is at the
		// station.
		cutCam.SetActive(false);

		Make("Buttons").AddComponent<ButtonController>();
		for (int i = 1; i <= 3; i++) Trigger("GreenBox" + i).AddComponent<GreenScript>().gameFinish = finish;
		Trigger("RedBox").AddComponent<RedScript>().gameOver = fail;
		var rock = Trigger("Rock");
		rock.AddComponent<Accident>();
		rock.AddComponent<AudioSource>();

		var switch1 = Switch("Switch", "TrackLeft", "TrackRight");
		var switch2 = Switch("Switch2", "TrackLeft2", "TrackRight2");
		// switch2 goes into switch1's trash, and both switches go into the merge's and the reset's
		// lists. The merge starts on switch1's left track.
		switch1.trash = new[] { switch2.gameObject };
		var merge = Trigger("Merge").AddComponent<DoubleToSingleTrack>();
		merge.currentTrack = switch1.left;
		merge.otherTrack = switch1.right;
		merge.trash = new[] { switch1.gameObject, switch2.gameObject };
		Trigger("Reset").AddComponent<DoubleTrackReset>().DoubleTrack = new[] { switch1.gameObject, switch2.gameObject };

		var station = Trigger("Station").AddComponent<CutCamera>();
		station.cam = cutCam;
		station.CamManager = cameras;
		station.gameover = fail;
		station.gamefinish = finish;
		station.passengersObj = new[] { Make("Passenger1"), Make("Passenger2"), Make("Passenger3") };
		// Front and End carry only a Collider, so entering them just sends trigger messages to the
		// body's scripts.
		Trigger("Front");
		Trigger("End");
		Trigger("PassCheckpoint").AddComponent<Renderer>().material = new Material("Checkpoint");

		var depot = Make("Depot");
		depot.AddComponent<AudioSource>();
		Trigger("Destination", depot).AddComponent<Destination>().guiObj = counter;

		var pause = Make("Pause");
		// The zone named Pause is what the touch command looks up.
		pause.AddComponent<TouchController>().zones.Add(new TouchZone { name = "Pause" });
		var toggler = pause.AddComponent<CFTouchZoneToggler>();
		toggler.autoToggle = true;
		toggler.toggledTex = new Texture2D { name = "PauseOn" };
		toggler.untoggledTex = new Texture2D { name = "PauseOff" };

		var widget = Make("Widget");
		widget.AddComponent<UIWidget>();
		var animated = widget.AddComponent<AnimatedWidget>();
		animated.width = 120.4f;
		animated.height = 39.6f;
		Make("Input").AddComponent<UIInputOnGUI>();
		var ad = Make("Ad");
		ad.tag = "Ad";
		ad.AddComponent<DisplayAd>();
	}

	// A frame in which the host's input and physics go in, with OnTriggerStay for all the body is inside.
	static void Frame(Action physics = null)
	{
		// The lambda runs in Engine.Frame's physics slot, after pending Starts and before Update.
		// Scripts therefore see these messages in the same frame's Update.
		Engine.Frame(() =>
		{
			physics?.Invoke();
			// Objects destroyed or deactivated since they were entered get no more stay messages,
			// because no exit will ever come for them.
			inside.RemoveAll(o => !o || !o.activeInHierarchy);
			var body = GameObject.Find("Body_Main_01");
			foreach (var o in inside.ToArray()) Both(body, o, "OnTriggerStay");
		});
	}

	static void Both(GameObject body, GameObject other, string message)
	{
		// The other object's scripts hear about the body's collider first, then the body's scripts
		// hear about the other's. Send reaches only MonoBehaviours, so a side without scripts gets
		// nothing.
		Engine.Send(other, message, body.GetComponent<Collider>());
		Engine.Send(body, message, other.GetComponent<Collider>());
	}

	static T FindComponent<T>() where T : Component
	{
		// Searches all objects, inactive ones too, and the implicit bool drops null results. The
		// first object that has a T wins; the result is null when none does.
		return Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c);
	}

	public static void Run(string line)
	{
		// Words are split on spaces with empties dropped. A missing argument becomes an empty
		// string, and the target is looked up for every command even where it is unused.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string arg = words.Length > 1 ? words[1] : "";
		var target = GameObject.Find(arg);
		var body = GameObject.Find("Body_Main_01");
		switch (words[0])
		{
			case "key":
				// Enum.TryParse is case-sensitive here and also accepts a number, so key 5 means
				// Escape.
				if (!Enum.TryParse(arg, out KeyCode key)) { Console.WriteLine("No key named '" + arg + "'"); return; }
				// Press marks the key for the next frame number, so GetKeyDown is true only in the
				// one Frame that follows.
				Engine.Press(key);
				Frame();
				return;
			case "enter":
			case "exit":
			case "hit":
				if (!body) { Console.WriteLine("No train in this scene"); return; }
				if (!target || !target.GetComponent<Collider>()) { Console.WriteLine("No object with a collider named '" + arg + "'"); return; }
				// hit sends OnCollisionEnter to the target's scripts only, with the body's
				// transform as the collision, and leaves inside unchanged.
				if (words[0] == "hit") { Frame(() => Engine.Send(target, "OnCollisionEnter", new Collision { transform = body.transform })); return; }
				bool enter = words[0] == "enter";
				// A second enter, or an exit without an enter, is refused, so inside never holds a
				// duplicate.
				if (inside.Contains(target) == enter) { Console.WriteLine("The train is " + (enter ? "already" : "not") + " inside " + arg); return; }
				Frame(() =>
				{
					// The list changes before the stay loop in the same frame. An entered object
					// therefore also gets OnTriggerStay on its entering frame, and an exited one
					// gets none.
					if (enter) inside.Add(target); else inside.Remove(target);
					Both(body, target, enter ? "OnTriggerEnter" : "OnTriggerExit");
				});
				return;
			case "touch":
				var zone = FindComponent<TouchController>()?.GetZoneOrNull(arg);
				if (zone == null) { Console.WriteLine("No touch zone named '" + arg + "'"); return; }
				// Each edge is seen one frame later: the first Frame sees the press, the second
				// the release.
				zone.Press();
				Frame();
				zone.Release();
				Frame();
				return;
			case "click":
				var buttons = FindComponent<ButtonController>();
				// Only these three names pass; SendMessage then calls that method on the buttons
				// object's scripts.
				if (!buttons || !new[] { "Menu", "Restart", "Next" }.Contains(arg)) { Console.WriteLine("No button named '" + arg + "'"); return; }
				Frame(() => buttons.gameObject.SendMessage(arg));
				return;
			case "pause":
			case "resume":
				Frame(() => Engine.Broadcast("OnApplicationPause", words[0] == "pause"));
				return;
			case "pref":
				if (words.Length < 3 || !int.TryParse(words[2], out int value)) { Console.WriteLine("Usage: pref KEY NUMBER"); return; }
				PlayerPrefs.SetInt(arg, value);
				Frame();
				return;
			case "load":
				// A numeric argument is a build index, anything else a scene name. LoadLevel only
				// queues the load, which Engine.Frame performs at the end of this frame.
				Frame(() => { if (int.TryParse(arg, out int index)) Application.LoadLevel(index); else Application.LoadLevel(arg); });
				return;
			case "wait":
				if (!double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) { Console.WriteLine("Usage: wait SECONDS"); return; }
				// The frame count is the seconds divided by the 0.1 s step, rounded, with a
				// minimum of 1. For example, wait 2.7 runs 27 frames, and wait 0 or wait 0.04 runs
				// one.
				for (int i = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i > 0 && !Engine.quit; i--) Frame();
				return;
			case "show":
				// A frame runs first, so newly added scripts have had Start before the listing.
				Frame();
				Show();
				return;
			default:
				Console.WriteLine("Unknown command '" + words[0] + "'; try key, enter, exit, hit, touch, click, pause, resume, pref, load, wait or show");
				return;
		}
	}

	static void Show()
	{
		foreach (var o in Engine.objects)
		{
			// Skip(1) leaves out the Transform, which the GameObject constructor always adds
			// first.
			var s = o.name + (o.activeSelf ? " (active" : " (inactive") + ", tag " + o.tag + ") ["
				+ string.Join(", ", o.components.Skip(1).Select(c => c.GetType().Name)) + "]";
			// The switch takes the first matching pattern, so UILabel must come before its base
			// UIWidget, and SpriteRenderer before Renderer. Reading Renderer.material here creates
			// the renderer's instance copy.
			foreach (var c in o.components)
				s += c switch
				{
					UILabel l => " label \"" + l.text + "\"",
					UIWidget w => " widget " + w.width + "x" + w.height,
					GUIText t => " text \"" + t.text + "\" fontSize " + t.fontSize,
					SpriteRenderer r => " sprite " + r.sprite?.name,
					Renderer r => " material " + r.material.name + (r.material.mainTexture ? " texture " + r.material.mainTexture.name : ""),
					TouchController t => string.Concat(t.zones.Select(z => " zone " + z.name + " pressed " + z.pressedImg?.name + " released " + z.releasedImg?.name)),
					AudioSource a => a.isPlaying ? " sound playing" : " sound stopped",
					_ => ""
				};
			Console.WriteLine(s);
		}
		Console.WriteLine("prefs: " + string.Join(", ", Engine.prefs.Select(p => p.Key + " " + p.Value)));
		// Only registered scene names are checked against the profile.
		Console.WriteLine("completed: " + string.Join(", ", Engine.scenes.Select(s => s.name).Where(MadLevelProfile.IsCompleted)));
	}
}
