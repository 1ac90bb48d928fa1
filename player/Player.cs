// The start: it does the engine's part and no more. It registers scene 0 (menu) and scene 1 (level),
// built from the game's classes and wired as the scenes would wire them, loads scene 0, then reads
// commands, one a line, that stand for touches, lets time pass and shows the screen as text.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Player
{
	static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.scenes = new Action[] { MenuScene, LevelScene };
		Application.LoadLevel(0);
		Engine.Settle();
		for (string line; (line = Console.ReadLine()) != null;)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				if (words.Length > 0)
					Command(words);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			Engine.Settle();
		}
	}

	static void Command(string[] a)
	{
		switch (a[0])
		{
			case "click":
				var button = Find<Button>(a[1]);
				if (button.interactable)
					button.onClick();
				break;
			case "drag":
				var knob = Find<Joystick>("Knob");
				knob.Down();
				knob.Drag(new PointerEventData { position = new Vector2(float.Parse(a[1]), float.Parse(a[2])) });
				break;
			case "hold":
				var lever = Find<Slider>(a[1]);
				lever.GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
				lever.value = Mathf.Clamp(float.Parse(a[2]), -1, 1);
				break;
			case "release":
				var held = Find<Transform>(a[1]);
				held.GetComponent<IPointerUpHandler>()?.OnPointerUp(new PointerEventData());
				held.GetComponent<Joystick>()?.Up();
				break;
			case "wait":
				for (var n = Math.Round(double.Parse(a[1]) / Engine.frame); n > 0; n--)
					Engine.Frame();
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + a[0]);
				break;
		}
	}

	// An active object's component, the object named by its path or the end of it.
	static T Find<T>(string name) where T : Component =>
		Engine.Live<T>().FirstOrDefault(c => ("/" + PathOf(c.transform)).EndsWith("/" + name))
		?? throw new ArgumentException("unknown object: " + name);

	static string PathOf(Transform t) => t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;

	static void Show()
	{
		Console.WriteLine($"screen at {Engine.clock:F2} s, time x{Time.timeScale}");
		foreach (var g in Engine.objects.Where(g => g.activeInHierarchy))
			Console.WriteLine(string.Concat(g.components.Select(c => c switch
			{
				Transform t => $"{PathOf(t)} {t.position} {t.rotation.eulerAngles}",
				Button b => b.interactable ? " button" : " button locked",
				Image i => " image " + (i.overrideSprite ? i.overrideSprite.name : "plain"),
				Slider s => $" slider {s.value:F2}",
				AudioSource s => $" sound {s.pitch:F2} " + (s.enabled ? "on" : "off"),
				LineRenderer l => $" line {l.points[0]} to {l.points[1]}",
				_ => ""
			})));
		if (Camera.main)
		{
			var frame = new RenderTexture();
			foreach (var s in Camera.main.gameObject.components.OfType<MonoBehaviour>().Where(s => s.enabled))
			{
				var destination = new RenderTexture();
				if (s.Send("OnRenderImage", frame, destination))
					frame = destination;
			}
			Console.WriteLine("image: " + frame.image);
		}
		Gizmos.lines.Clear();
		foreach (var s in Engine.Live<MonoBehaviour>())
			s.Send("OnDrawGizmos");
		Gizmos.lines.ForEach(Console.WriteLine);
	}

	static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject Hidden(string name, GameObject parent, float x = 500, float y = 300)
	{
		var g = Make(name, parent, x, y);
		g.SetActive(false);
		return g;
	}

	static GameObject AddButton(GameObject parent, string name, float x, float y, Action onClick)
	{
		var g = Make(name, parent, x, y);
		g.AddComponent<Button>().onClick = onClick;
		return g;
	}

	static GameObject Box(GameObject g, float x, float y, float z, bool trigger = false)
	{
		var box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return g;
	}

	// Cargo hangs on the hook, so it sits on layer 2 (Ignore Raycast) with the hook.
	static GameObject Cargo(GameObject g, string tag, float x, float y, float z)
	{
		g.tag = tag;
		g.layer = 2;
		return Box(g, x, y, z);
	}

	// A script's label, a child above its object.
	static void Label(Component script) => Set(script, "text", Make("Label", script.gameObject, 0, 1.5f, 0).transform);

	// A private field of the scene's, set as the scene file would.
	static void Set(object script, params object[] fieldsAndValues)
	{
		for (int i = 0; i < fieldsAndValues.Length; i += 2)
			script.GetType().GetField((string)fieldsAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.SetValue(script, fieldsAndValues[i + 1]);
	}

	static void MenuScene()
	{
		var canvas = Make("Canvas", null);
		var menu = canvas.AddComponent<Menu>();
		var start = Make("Start", canvas, 500, 300);
		var select = Make("LevelSelect", canvas, 500, 300);
		var ads = new GameObject("Ads");
		Engine.objects.Remove(ads); // a prefab: it lives outside the scene, only its clone runs
		ads.AddComponent<Ads>();
		ads.AddComponent<AdMobPlugin>();
		Set(menu, "level_select", select, "start", start, "load_screen", Hidden("LoadScreen", canvas), "ads", ads);
		AddButton(start, "Play", 0, 0, menu.LevelSelect);
		var passed = new Sprite { name = "passed" };
		for (int id = 1; id <= 10; id++)
		{
			int level = id;
			var button = AddButton(select, "Level" + id, 90 * id - 495, 0, () => menu.LoadLevel(level));
			button.GetComponent<Button>().interactable = id == 1;
			button.AddComponent<Image>();
			var levelButton = button.AddComponent<LevelButton>();
			levelButton.id = id;
			levelButton.level_passed = passed;
			var stars = Make("Stars", button, 0, -40);
			stars.AddComponent<Image>();
			Set(stars.AddComponent<LevelStars>(), "level_passed", passed, "id", id);
		}
	}

	static void LevelScene()
	{
		var root = Make("Crane", null);
		var game = root.AddComponent<GameManager>();
		var crane = root.AddComponent<Crane>();
		root.AddComponent<AudioSource>();
		crane.body = Make("Body", root, 0, 7, 0).transform;
		var anchor = Make("Anchor", crane.body.gameObject, 0, 0, 2);
		anchor.transform.localRotation = Quaternion.Euler(-90, 0, 0); // its local z runs up and down
		anchor.AddComponent<Anchor>();
		anchor.AddComponent<LineRenderer>();
		crane.anchor = anchor.transform;
		var hook = Box(Make("Hook", anchor, 0, 0, -2), 0.5f, 1, 0.5f, true);
		hook.layer = 2;
		hook.AddComponent<Hook>().ground_offset = 0.5f;
		crane.hook = hook.transform;

		var cam = Make("Camera", root);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		var views = cam.AddComponent<CameraPos>();
		views.poses = new[] { new Vector3(0, 9, -9), new Vector3(9, 9, 0), new Vector3(0, 16, 0), Vector3.zero };
		views.euler_angles = new[] { new Vector3(30, 0, 0), new Vector3(30, 270, 0), new Vector3(90, 0, 0), new Vector3(90, 0, 0) };
		cam.AddComponent<SepiaToneEffect>().shader = new Shader { name = "Sepia Tone" };
		cam.AddComponent<TwirlEffect>().shader = new Shader { name = "Twirl" };
		cam.AddComponent<VortexEffect>().shader = new Shader { name = "Vortex" };

		var canvas = Make("Canvas", null);
		var play = Hidden("Gameplay", canvas, 0, 0);
		crane.crane_joystick = Make("Knob", Make("Joystick", play, 120, 120)).AddComponent<Joystick>();
		crane.hook_lever = AddLever(play, "HookLever", 900);
		crane.anchor_lever = AddLever(play, "AnchorLever", 820);
		AddButton(play, "Pause", 960, 560, game.Pause);
		AddButton(play, "Camera", 900, 560, views.Switch);
		var pause = Hidden("PauseGUI", canvas);
		AddButton(pause, "Resume", 0, 60, game.Pause);
		var win = Hidden("WinScreen", canvas);
		AddButton(win, "Next", 0, 60, game.NextLevel);
		var lose = Hidden("LoseScreen", canvas);
		foreach (var screen in new[] { pause, win, lose })
		{
			AddButton(screen, "Replay", 0, 0, game.Replay);
			AddButton(screen, "Menu", 0, -60, game.Menu);
		}
		Set(game, "pause_GUI", new[] { pause }, "gameplay_GUI", new[] { play }, "win_screen", win, "lose_screen", lose,
			"load_screen", Hidden("LoadScreen", canvas));

		game.tutorials = new GameObject[10];
		game.levels = new GameManager.Level[10];
		for (int i = 0; i < 10; i++)
		{
			game.tutorials[i] = Hidden("Tutorial" + (i + 1), canvas);
			AddButton(game.tutorials[i], "Go", 0, -100, game.Pause);
			var level = Hidden("Level" + (i + 1), null, 100 * (i + 1), 0);
			game.levels[i] = new GameManager.Level { crane_position = level.transform.position, level_objects = level };
			LevelObjects(level);
		}
	}

	static Lever AddLever(GameObject parent, string name, float x)
	{
		var g = Make(name, parent, x, 200);
		g.AddComponent<Slider>();
		return g.AddComponent<Lever>();
	}

	// One layout, placed around the crane: at the jib's start the container, further out the truck with
	// its panels; a quarter turn right the unload zone and the two slots; a quarter turn left the
	// building; behind, the traffic.
	static void LevelObjects(GameObject level)
	{
		Box(Make("Ground", level, 0, -0.5f, 0), 40, 1, 40);
		Box(Make("Building", level, -3, 2, 0), 2, 4, 2).tag = "Building";
		var container = Cargo(Make("Container", level, 0, 0.5f, 2), "Container", 1, 1, 1).AddComponent<Container>();
		container.ground_offset = 1;
		Label(container);
		var zone = Box(Make("UnloadZone", level, 2, 0.5f, 0), 2, 2, 2, true).AddComponent<UnloadZone>();
		zone.gameObject.layer = 2;
		zone.cargos_to_win = 1;
		Label(zone);
		var truck = Box(Make("Truck", level, 0, 0.5f, 5), 1.5f, 1, 2.2f).AddComponent<Truck>();
		truck.fences = 2;
		Label(truck);
		var counter = Make("Counter", level, -6, 0, 6).AddComponent<UnloadZone>();
		counter.cargos_to_win = 2;
		Label(counter);
		foreach (var orientation in new[] { Global.Orientation.vertical, Global.Orientation.horizontal })
		{
			int k = (int)orientation;
			var panel = Cargo(Make("Fence" + "VH"[k], truck.gameObject, 0, 0.6f, 0.8f * k - 0.4f), "Fence", 1, 0.2f, 0.6f);
			panel.transform.localRotation = Quaternion.Euler(0, 90 * k, 0);
			var fence = panel.AddComponent<Fence>();
			fence.orientation = orientation;
			fence.truck = truck;
			fence.ground_offset = 0.6f;
			var slot = Box(Make("Slot" + "VH"[k], level, 4 + 2 * k, 0.5f, 0), 1, 2, 1, true);
			slot.layer = 2;
			Set(slot.AddComponent<FenceSlot>(), "orientation", orientation, "counter", counter);
		}

		// A and B link each other and B links C, a dead end; D, which no car reaches, has an empty link.
		var wp = new[] { AddWaypoint(level, "A", -4, -10), AddWaypoint(level, "B", 4, -10), AddWaypoint(level, "C", 4, -14), AddWaypoint(level, "D", -4, -14) };
		wp[0].next_wps = new[] { wp[1].transform };
		wp[1].next_wps = new[] { wp[0].transform, wp[2].transform };
		wp[2].next_wps = new Transform[0];
		wp[3].next_wps = new[] { wp[0].transform, null };
		AddCar(level, "Car1", wp[0], wp[1]);
		AddCar(level, "Car2", wp[1], wp[2]);
		Box(Make("BrakeZone", level, 0, 0.5f, -10), 2, 2, 2, true).AddComponent<BrakeZone>();
	}

	static WP AddWaypoint(GameObject level, string name, float x, float z) => Box(Make("WP" + name, level, x, 0.5f, z), 1, 1, 1, true).AddComponent<WP>();

	static void AddCar(GameObject level, string name, WP from, WP to)
	{
		var car = Box(Make(name, level, from.transform.localPosition.x, 0.5f, from.transform.localPosition.z), 1, 1, 1);
		car.AddComponent<NavMeshAgent>();
		car.AddComponent<Car>().current_wp = to.transform;
	}
}
