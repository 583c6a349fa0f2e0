// Unity's part: the build order and, for each scene, the objects that a scene file would hold,
// with the game's scripts on them and their inspector fields wired by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The position in this array is the build index. Build's cases and Program.Scene's name lookup
	/// both depend on this order.
	/// </summary>
	public static readonly string[] Names = { "SplashScreen", "MainMenu", "CycleSelection", "Race", "Menu", "GameMenu", "GamePlay" };

	/// <summary>How many entries each array field gets: as many as the code indexes.</summary>
	static readonly Dictionary<string, int> Lengths = new Dictionary<string, int> {
		{ "LockedArr", 10 }, { "Arr", 4 }, { "FinishPoint", 10 }, { "LevelsObj", 6 }, { "LevelsToUnlock", 10 }, { "Panels", 3 }
	};

	public static void Install()
	{
		// Install has to run before any Host.Open. Host clears the objects that are not kept and
		// then calls Build with the index.
		Host.Scenes = Names;
		Host.Build = Build;
	}

	static void Build(int index)
	{
		switch (index)
		{
		case 0:
			SplashScreen splash = Script<SplashScreen>();
			// The child is created before Wire. Because Wire's Named reuses an existing object of
			// a field's name, a field called loadingSlider would get this child.
			new GameObject("loadingSlider").transform.parent = splash.transform;
			Wire(splash);
			break;
		case 1:
			Wire(Script<MainMenu>());
			Sounds();
			// Hide runs after Wire because these objects only exist once Wire has created them.
			// Hide uses each lookup directly, so every name must exist by then.
			Hide("QuitDb", "LoadingTex", "LockedArr[0]");
			break;
		case 2:
			Wire(Script<cycleselection>());
			Hide("Arr[1]", "Arr[2]", "Arr[3]");
			break;
		case 3:
			Race();
			break;
		case 4:
			Wire(Script<MainMenuCanvasScript>());
			break;
		case 5:
			GameMenu();
			break;
		case 6:
			GamePlay();
			break;
		}
	}

	static void Race()
	{
		game_gui gui = Script<game_gui>();
		foreach (string bike in new[] { "redCycle", "yellowCycle" })
		{
			// Each bike gets its own tag and controlHub. Named returns the same WinDialogbox for
			// both players, so they share one win dialog.
			Player player = Script<Player>(bike, bike == "redCycle" ? "Red" : "Yellow");
			player.gameObject.AddComponent<controlHub>();
			player.GameWin = Named("WinDialogbox");
		}
		// Fields set before Wire are left alone, because Wire only fills fields that are still
		// null.
		gui.outsideControls = Named("redCycle").GetComponent<controlHub>();
		Wire(gui);
		// Wire has just filled FinishPoint with the 10 entries from Lengths, FinishPoint[0] to
		// FinishPoint[9]. Each of them is tagged here.
		foreach (GameObject finish in gui.FinishPoint)
		{
			finish.tag = "EndPoint";
		}
		new GameObject("PlayerLastestPosition");
		Script<checkpoint1>();
		Script<Checkpoint>("Boxx");
		new GameObject("Obstacle").tag = "game";
		new GameObject("CrashZone").tag = "crashhh";
		Wire(Script<OpponentsScript>());
		Wire(Script<Opponent2>());
		Wire(Script<Opponent>());
		RotorsRotate rotor = Script<RotorsRotate>();
		// Numbers and enums are not objects Wire can create, so they are set by hand.
		rotor.speed = 2;
		rotor.Around = RotorsRotate.RotateAround.Around_Y;
		Wire(Script<stop>());
		Script<way>();
		Hide("WinDialogbox", "OverDialogbox", "PausePanel", "RespawnDialogue", "LevelsObj[0]", "LevelsObj[1]", "LevelsObj[4]", "LevelsObj[5]",
			"failed", "failed2", "GameLose1");
	}

	static void GameMenu()
	{
		GameMenu menu = Script<GameMenu>();
		LevelSelection levels = Script<LevelSelection>();
		// cam1 and its follow script exist before Wire, so Wire leaves cam1 as it is and creates
		// CamPos1 to CamPos3.
		menu.cam1 = new GameObject("cam1");
		RMCSmoothFollow follow = menu.cam1.AddComponent<RMCSmoothFollow>();
		Wire(menu);
		// Positions are set after Wire, which is what creates the CamPos objects. The camera
		// starts on CamPos1, so nothing moves until the target changes.
		menu.CamPos1.transform.position = menu.cam1.transform.position = new Vector3(0, 2, -10);
		menu.CamPos2.transform.position = new Vector3(6, 2, -5);
		menu.CamPos3.transform.position = new Vector3(-6, 2, -5);
		follow.target = menu.CamPos1.transform;
		Wire(levels);
		foreach (GameObject button in levels.LevelsToUnlock)
		{
			// Every level button, LevelsToUnlock[0] to [9], starts not interactable.
			button.AddComponent<Button>().interactable = false;
		}
		Wire(Script<LevelSelector>());
		Sounds();
		Hide("LevelSelection", "ExitPenal", "Loading", "CycleSelection", "Panels[1]", "Panels[2]");
	}

	static void GamePlay()
	{
		GamePlay play = Script<GamePlay>();
		GameEnd player = Script<GameEnd>("Player");
		player.GameWin = Named("GameComplete");
		// Failed and Failed1 are passed on to the opponents' failed and failed2, so a player's
		// fail panel and the matching opponent's are one object.
		player.Failed = Named("GameFailed");
		player.Failed1 = Named("GameFailed1");
		OpponentsScript first = Script<OpponentsScript>(null, "Opponent1");
		first.failed = player.Failed;
		Opponent2 second = Script<Opponent2>(null, "Opponent2");
		second.failed2 = player.Failed1;
		play.opp1 = first.gameObject;
		play.opp2 = second.gameObject;
		// The path-walkers start disabled, so the opponents wait until GamePlay enables them.
		first.gameObject.AddComponent<hoMove>().enabled = false;
		second.gameObject.AddComponent<hoMove>().enabled = false;
		Named("StartGate").tag = "StartGate";
		Named("StartGate").AddComponent<Animator>().enabled = false;
		new GameObject("EndPoint").tag = "EndPoint";
		Wire(play);
		Level2Enable enable = Script<Level2Enable>();
		foreach (string marker in new[] { "LevelStart", "LevelEnd" })
		{
			// Ten markers are made under each of LevelStart and LevelEnd. Marker i stands at x =
			// 100·i (z = 500 for ends) and is turned 10·i degrees about y; for example, i = 2
			// gives (200, 0, 0) turned (0, 20, 0). All of them start inactive.
			for (int i = 0; i < 10; i++)
			{
				GameObject child = new GameObject(marker + "[" + i + "]");
				child.transform.parent = Named(marker).transform;
				child.transform.position = new Vector3(100 * i, 0, marker == "LevelEnd" ? 500 : 0);
				child.transform.rotation.eulerAngles = new Vector3(0, 10 * i, 0);
				child.SetActive(false);
			}
		}
		Wire(enable);
		Hide("GamePause", "GameFailed", "GameFailed1", "GameComplete", "TimeupFail");
	}

	static void Sounds()
	{
		Wire(Script<GUISounds>());
		// The AudioSource is added after Wire, on the object that Script named after GUISounds.
		Named("GUISounds").AddComponent<AudioSource>();
	}

	/// <summary>The script on an object named after it (or as given).</summary>
	static T Script<T>(string name = null, string tag = "Untagged") where T : MonoBehaviour, new()
	{
		// Named reuses an existing object of that name, so two scripts given the same name share
		// one object, and the later tag replaces the earlier one.
		GameObject o = Named(name ?? typeof(T).Name);
		o.tag = tag;
		return o.AddComponent<T>();
	}

	static GameObject Named(string name)
	{
		return Host.Lookup(name) ?? new GameObject(name);
	}

	/// <summary>
	/// Each inspector field not set yet gets the object named after it (array entries "Field[i]"),
	/// with the component that the field's type asks for.
	/// </summary>
	static void Wire(MonoBehaviour script)
	{
		// DeclaredOnly skips inherited fields. Value-type fields box to a non-null value, so they
		// are never filled either.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			if (field.GetValue(script) != null)
			{
				continue;
			}
			Type type = field.FieldType;
			if (type == typeof(GameObject[]) || type == typeof(List<GameObject>))
			{
				int length;
				// A field name missing from Lengths leaves length at 0, which gives an empty array
				// or list.
				Lengths.TryGetValue(field.Name, out length);
				List<GameObject> entries = new List<GameObject>();
				for (int i = 0; i < length; i++)
				{
					entries.Add(Named(field.Name + "[" + i + "]"));
				}
				field.SetValue(script, type == typeof(List<GameObject>) ? (object)entries : entries.ToArray());
			}
			else if (type == typeof(GameObject))
			{
				field.SetValue(script, Named(field.Name));
			}
			else if (type == typeof(AudioClip))
			{
				// The clip's name is the field name, which is what AudioSource.Play prints, for
				// example "Sound ButtonClick".
				field.SetValue(script, new AudioClip { name = field.Name });
			}
			else if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject o = Named(field.Name);
				MethodInfo get = typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type);
				// A component already on the object is reused; otherwise one of the field's type
				// is added.
				field.SetValue(script, get.Invoke(o, null) ?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(o, null));
			}
		}
	}

	static void Hide(params string[] names)
	{
		foreach (string name in names)
		{
			Host.Lookup(name).SetActive(false);
		}
	}
}
