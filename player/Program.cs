// The start: a console player that stands in for the engine's player. It loads the scenes of the build
// order, making for each one just the objects that its scripts look up or have assigned in the
// inspector, runs frames of 1/60 s and takes typed commands, one a line:
//   click [OBJECT.]METHOD   a UI button calling that public method of a script in the scene
//   key KEY                 the key is pressed in one frame and released in the next
//   wait SECONDS            frames go by for that long
//   drive NAME              the player's car reaches NAME, with contact messages both ways
//   load SCENE              opens a scene directly
//   quit                    (or end of input) ends the player
// After each command it prints, as "entry: value", what changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The player's state lives in static fields, so one process runs one session of typed lines.
/// </summary>
static class Program
{
	/// <summary>
	/// The values of the last print, keyed by entry; Print compares against it and then replaces
	/// it.
	/// </summary>
	static Dictionary<string, string> printed = new Dictionary<string, string>();

	static void Main()
	{
		// Five menus, then Level01 to Level19 ("00" pads 1 to "01"), then seven Rev scenes. The
		// load command accepts only these names.
		SceneManager.buildOrder = new[] { "MainMenu", "CarSelection", "LevelSelection", "ColorSelection", "EnvironmentSelection" }
			.Concat(Enumerable.Range(1, 19).Select(n => "Level" + n.ToString("00")))
			.Concat(new[] { "Level04Rev", "Level05Rev", "Level06Rev", "Level07Rev", "Level11Rev", "Level12Rev", "Level13Rev" }).ToArray();
		// Every scene load, typed or done by a script, goes through Build, which makes the objects
		// and clears the printed state.
		SceneManager.build = Build;
		Run("load MainMenu");
		string line;
		// End of input returns null and ends the loop as quit does. Quit is matched after
		// trimming, so spaces around it still end the player.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// The echo puts "> " at the start of a line before each typed line's output, and that
			// is what the tests split on. At a console the typed line is already on screen.
			if (Console.IsInputRedirected)
			{
				Console.WriteLine("> " + line);
			}
			Run(line);
		}
	}

	static void Run(string line)
	{
		// At most two parts, so an argument keeps its inner spaces. A blank line leaves words
		// empty and the command null, so only Print runs.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string command = words.FirstOrDefault(), arg = words.Length > 1 ? words[1].Trim() : "";
		// An unknown scene name falls through to the "unknown" message instead of loading.
		if (command == "load" && SceneManager.buildOrder.Contains(arg))
		{
			Application.LoadLevel(arg);
			PlayerLoop.Frame();
		}
		else if (command == "wait" && float.TryParse(arg, out float seconds) && seconds >= 0f)
		{
			// Seconds are rounded to whole frames: at 1/60 s, "wait 0.2" runs 12 frames and "wait
			// 7.9" runs 474. A negative or unparsed value is reported as unknown.
			for (int i = 0; i < Math.Round(seconds / PlayerLoop.frameTime); i++)
			{
				PlayerLoop.Frame();
			}
		}
		else if (command == "key" && Enum.TryParse(arg, out KeyCode key) && key != KeyCode.None)
		{
			// KeyCode.None is refused above because None is also the value that means no key.
			Input.down = key;
			PlayerLoop.Frame();
			// Cleared after one frame so the press is seen once. The release follows in the second
			// frame and is cleared the same way.
			Input.down = KeyCode.None;
			Input.up = key;
			PlayerLoop.Frame();
			Input.up = KeyCode.None;
		}
		else if (command == "click")
		{
			Click(arg);
		}
		else if (command == "drive")
		{
			Drive(arg);
		}
		else if (command != null)
		{
			Console.WriteLine("unknown: " + line.Trim());
		}
		Print();
	}

	static void Click(string target)
	{
		// "Respawner.Respawn" gives the object Respawner and the method Respawn. With no dot, dot
		// is -1, the whole target is the method, and any object may hold it.
		int dot = target.LastIndexOf('.');
		string name = dot < 0 ? null : target.Substring(0, dot), method = target.Substring(dot + 1);
		// The first active object in PlayerLoop.objects order wins, and the name is matched
		// exactly, not the path. DeclaredOnly excludes inherited methods, and the method must take
		// no parameters.
		GameObject button = PlayerLoop.objects
			.Where(o => o.activeInHierarchy && (name == null || o.name == name))
			.FirstOrDefault(o => o.GetComponents<MonoBehaviour>().Any(s => s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null));
		if (button == null)
		{
			Console.WriteLine("no script in the scene has the method " + target);
			return;
		}
		// SendMessage reaches every script on that object that has the method, not only the one
		// that matched.
		button.SendMessage(method);
		PlayerLoop.Frame();
	}

	static void Drive(string name)
	{
		// The three level cars are made inactive, so a car is found only once the scene has shown
		// one.
		GameObject car = GameObject.FindWithTag("PlayerCar"), target = GameObject.Find(name);
		if (car == null || target == null)
		{
			Console.WriteLine("no active " + (car == null ? "player car" : name) + " in the scene");
			return;
		}
		// The car is placed on the target before any message, so scripts that react to the contact
		// read the car at the target's position.
		car.transform.position = target.transform.position;
		Collider other = target.GetComponent<Collider>();
		// The car and its direct children only. In a level that is the root and its CarCollider,
		// so every drive sends each contact to the target twice.
		foreach (GameObject part in PlayerLoop.objects.Where(o => o == car || o.transform.parent == car.transform))
		{
			foreach (Collider collider in part.GetComponents<Collider>())
			{
				// Both the trigger and the collision message go out for every collider, whichever
				// one a script handles, so target scripts get repeated contacts in one drive.
				target.SendMessage("OnTriggerEnter", collider);
				target.SendMessage("OnCollisionEnter", new Collision(collider));
				// A target without a collider still receives contact, but the car's scripts get
				// nothing back.
				if (other != null)
				{
					part.SendMessage("OnTriggerEnter", other);
					part.SendMessage("OnCollisionEnter", new Collision(other));
				}
			}
		}
		PlayerLoop.Frame();
	}

	/// <summary>Prints each entry that is new or changed since the last print; a scene load prints all.</summary>
	static void Print()
	{
		// Invariant culture keeps "0" and "1" the same whatever the machine's locale.
		Dictionary<string, string> now = new Dictionary<string, string>
		{
			["timeScale"] = Time.timeScale.ToString(System.Globalization.CultureInfo.InvariantCulture),
			["audio"] = AudioListener.pause ? "paused" : "on",
		};
		foreach (KeyValuePair<string, int> pref in PlayerPrefs.values)
		{
			now["PlayerPrefs " + pref.Key] = pref.Value.ToString();
		}
		foreach (GameObject o in PlayerLoop.objects)
		{
			string path = o.path;
			// This uses activeSelf, not activeInHierarchy, so a child under a hidden parent still
			// prints as shown.
			now[path] = o.activeSelf ? "shown" : "hidden";
			// Poses of what is seen or touched; the game's own scripts are not listed.
			if (o.GetComponent<Renderer>() != null || o.GetComponent<Collider>() != null || o.GetComponent<Camera>() != null)
			{
				now[path + " at"] = o.transform.position + " facing " + o.transform.forward;
			}
			// Scripts from MainMenu's assembly are left out. The branches run in order, so Text,
			// Light and Renderer come before Behaviour, which prints the rest, such as Image and
			// AudioSource, as on or off. A component matching no branch prints nothing.
			foreach (Component c in o.GetComponents<Component>().Where(c => c.GetType().Assembly != typeof(MainMenu).Assembly))
			{
				string entry = path + " " + c.GetType().Name;
				if (c is Text text)
				{
					now[entry] = text.text;
				}
				else if (c is Light light)
				{
					now[entry] = light.intensity.ToString(System.Globalization.CultureInfo.InvariantCulture);
				}
				else if (c is Renderer renderer)
				{
					// A material without a texture prints "no texture" along with its offset.
					now[entry] = (renderer.material.mainTexture?.name ?? "no texture") + " offset " + renderer.material.mainTextureOffset;
				}
				else if (c is RCCCarControllerV2 car)
				{
					now[entry] = "control " + (car.canControl ? "on" : "off") + ", engine " + (car.engineRunning ? "on" : "off");
				}
				else if (c is Behaviour behaviour)
				{
					now[entry] = behaviour.enabled ? "on" : "off";
				}
			}
		}
		// Only new or changed entries print. An entry that disappears prints nothing, and it
		// prints again if it comes back.
		foreach (KeyValuePair<string, string> entry in now.Where(e => !printed.TryGetValue(e.Key, out string was) || was != e.Value))
		{
			Console.WriteLine(entry.Key + ": " + entry.Value);
		}
		printed = now;
	}

	static void Build(string scene)
	{
		Console.WriteLine("scene: " + scene);
		// With printed empty, the first print after the load lists every entry.
		printed.Clear();
		switch (scene)
		{
			case "MainMenu":
				MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
				menu.soundOnButton = Make("SoundOnButton");
				menu.soundOffButton = Make("SoundOffButton");
				Inspector(menu);
				Make("StartApp").AddComponent<StartAppBackPlugin>();
				break;
			case "CarSelection":
				// The cars stand 10 apart on x, so a camera that has moved over Car2 is at (20, 1,
				// -15).
				Make("MainCamera", tag: "MainCamera", at: new Vector3(0f, 1f, -15f)).AddComponent<Camera>();
				CarSelection selection = Make("CarSelection").AddComponent<CarSelection>();
				selection.objects = Enumerable.Range(0, 3).Select(i => Make("Car" + i, at: new Vector3(10f * i, 0f, 0f))).ToArray();
				foreach (GameObject car in selection.objects)
				{
					car.AddComponent<RCCCarControllerV2>();
					car.AddComponent<Renderer>();
					car.AddComponent<CarColor>();
				}
				Inspector(selection);
				break;
			case "LevelSelection":
				// Each empty GameObject field gets an Image, so its on or off state prints.
				Inspector(Make("LevelSelection").AddComponent<LevelSelection>(), withImage: true);
				break;
			case "ColorSelection":
				ColorSelection colors = Make("ColorSelection").AddComponent<ColorSelection>();
				colors.playerCar = Make("PreviewCar");
				colors.playerCar.AddComponent<Renderer>();
				colors.carTextures = Textures();
				Inspector(colors);
				break;
			case "EnvironmentSelection":
				Inspector(Make("LevelManager1").AddComponent<LevelManager1>());
				break;
			default:
				Level();
				break;
		}
	}

	/// <summary>One level layout, holding each level script once.</summary>
	static void Level()
	{
		ActiveCar active = Make("ActiveCar").AddComponent<ActiveCar>();
		active.objects = new GameObject[3];
		active.Cameras = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// All three cars carry the PlayerCar tag and start hidden; Drive finds whichever one
			// is active.
			GameObject car = active.objects[i] = Make("Car" + i, tag: "PlayerCar", active: false);
			car.AddComponent<Renderer>();
			car.AddComponent<Collider>();
			car.AddComponent<RCCCarControllerV2>();
			car.AddComponent<LevelStatusColliders>();
			// This child, tagged "Car", is the second collider that Drive sends.
			Make("CarCollider", car, "Car").AddComponent<Collider>();
			// The cameras start hidden at (0, 2, -6), the position the camera checks compare
			// against.
			GameObject camera = active.Cameras[i] = Make("Camera" + i, active: false, at: new Vector3(0f, 2f, -6f));
			camera.AddComponent<Camera>();
			camera.AddComponent<RCCCarCamera>();
			camera.AddComponent<RCCCamManager>();
		}
		Texture[] textures = Textures();
		// Two managers with the same panels give two sets of paths, /Canvas/... and
		// /RCCCanvas/..., which the printed entries keep apart.
		foreach (string name in new[] { "Canvas", "RCCCanvas" })
		{
			LevelManager manager = Make(name).AddComponent<LevelManager>();
			// Both managers always get car 0 as the player car.
			manager.playerCar = active.objects[0];
			manager.carTextures = textures;
			foreach (string panel in new[] { "LevelPausedPanel", "LevelCompletePanel", "LevelOverPanel", "Exit" })
			{
				Make(panel, manager.gameObject);
			}
		}
		// Found by name, this is the second manager object made just above.
		GameObject canvas = GameObject.Find("RCCCanvas");
		Make("PointsAddImage", canvas).AddComponent<Image>();
		Make("PointsSubtractImage", canvas).AddComponent<Image>();
		GameObject points = Make("Points", canvas), total = Make("TotalPoints", canvas), timer = Make("Timer", canvas);
		points.AddComponent<PointsText>().Pointstext = points.AddComponent<Text>();
		PointsText totalText = total.AddComponent<PointsText>();
		totalText.totalPoints = true;
		totalText.totalPointsText = total.AddComponent<Text>();
		TimeTrail trail = timer.AddComponent<TimeTrail>();
		trail.timer = 60f;
		trail.Timertext = timer.AddComponent<Text>();

		// Touchables lie along z: TrafficCar at 50, Cone at 60, SetSpawningPoint at 120,
		// GetSpawningPoint at 220, CameraTurn at 250 and Finish at 300. FallTrigger stands aside
		// at x 30, y -10.
		Touchable<LevelCompleteCollider>("Finish", 0f, 0f, 300f).gameObject.tag = "LevelCompleteCollider";
		Make("Party");
		Make("Complete").AddComponent<AudioSource>();
		Make("Over").AddComponent<AudioSource>();
		Camera carCamera = active.Cameras[0].GetComponent<Camera>();
		Touchable<LevelOver>("FallTrigger", 30f, -10f, 150f).Cam = carCamera;
		Touchable<CameraRotate>("CameraTurn", 0f, 0f, 250f).Cam = carCamera;
		Touchable<PointsSystem>("TrafficCar", 0f, 0f, 50f);
		Touchable<PointsSystem>("Cone", 0f, 0f, 60f).addPoints = false;
		Respawning respawning = Make("Respawner").AddComponent<Respawning>();
		// CheckPoint1 to CheckPoint3 stand at z 0, 100 and 200; the names count from 1.
		respawning.checkPoints = new[] { 0f, 100f, 200f }.Select((z, i) => Make("CheckPoint" + (i + 1), at: new Vector3(0f, 0f, z)).transform).ToArray();
		// The path picks the panel under Canvas, not the one under RCCCanvas.
		respawning.LevelOverPanel = GameObject.Find("/Canvas/LevelOverPanel");
		// The destinations at z 110 and 210 are where a respawn through these points puts the car.
		Touchable<SetSpawningPoint>("SetSpawningPoint", 0f, 0f, 120f).destination = Make("SetSpawningDestination", at: new Vector3(0f, 0f, 110f)).transform;
		Touchable<GetSpawningPoint>("GetSpawningPoint", 0f, 0f, 220f).destination = Make("GetSpawningDestination", at: new Vector3(0f, 0f, 210f)).transform;

		Make("AnimateTexture").AddComponent<Renderer>().gameObject.AddComponent<AnimateTexture>();
		Make("AnimateTexturePlanes").AddComponent<Renderer>().gameObject.AddComponent<AnimateTexturePlanes>().reverse = true;
		Make("BlinkTexture").AddComponent<Renderer>().gameObject.AddComponent<BlinkTexture>();
		Make("BlinkLight").AddComponent<BlinkLight>().pointLight = new[] { Make("PointLight").AddComponent<Light>() };
	}

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true, Vector3 at = default)
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.position = at;
		// The active state is set last, after the parent and position.
		o.SetActive(active);
		return o;
	}

	/// <summary>An object that the car can touch, with a collider and the script.</summary>
	static T Touchable<T>(string name, float x, float y, float z) where T : MonoBehaviour, new()
	{
		GameObject o = Make(name, at: new Vector3(x, y, z));
		o.AddComponent<Collider>();
		return o.AddComponent<T>();
	}

	/// <summary>
	/// Each call makes a new array of new textures, named CarTexture0 to CarTexture3.
	/// </summary>
	static Texture[] Textures() => Enumerable.Range(0, 4).Select(i => new Texture { name = "CarTexture" + i }).ToArray();

	/// <summary>Assigns each GameObject field still empty an object of the field's name, as the inspector does.</summary>
	static void Inspector(MonoBehaviour script, bool withImage = false)
	{
		// Only fields of exactly GameObject type that are still null. Fields set before the call
		// keep their objects, and arrays are left alone.
		foreach (FieldInfo field in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(script) == null))
		{
			// The object is named after the field, so its entry path is "/" plus the field name.
			GameObject o = Make(field.Name);
			if (withImage)
			{
				o.AddComponent<Image>();
			}
			field.SetValue(script, o);
		}
	}
}
