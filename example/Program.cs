// The host: does the engine's part for the game's scripts. It builds the four scenes in code, in
// build order, gives each script's public fields objects named after them, and reads commands from
// standard input, one a line, until the input ends:
//   click NAME [N]     a button press: calls the public method NAME (with N) on the scene's script
//   wait S             S seconds of frames pass
//   enter OBJECT TAG   a collider tagged TAG comes into OBJECT's trigger (exit OBJECT TAG: leaves)
//   hit OBJECT         OBJECT is struck
//   signin             the player signs in to the games service
//   show               prints the loaded scene
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Object = UnityEngine.Object;

public static class Host
{
	/// <summary>
	/// Objects that start switched off; an array's elements go by the array's name.
	/// </summary>
	static readonly string[] off = { "settingsPanel", "StorePanel", "rateUsPanel", "loadingPanel", "SoundOn", "ratePanel",
		"CompletPanel", "FailPanel", "pausePanel", "Plane1", "pause2", "Blast", "DestroyedPlane", "m", "levels", "objects2", "cameras[1]" };

	static readonly Dictionary<string, int> lengths = new Dictionary<string, int> {
		{ "textur", 4 }, { "levels", 10 }, { "objects1", 2 }, { "objects2", 2 }, { "cameras", 2 } };

	/// <summary>
	/// Materials, textures and skyboxes are blank assets, the same ones in every scene.
	/// </summary>
	public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

	public static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (Console.IsInputRedirected)
				Console.WriteLine ("> " + line);
			Run (line);
		}
	}

	public static void Start ()
	{
		assets.Clear ();
		Engine.Boot (("MainMenu", MainMenu), ("PlaneSelection", PlaneSelection), ("LevelSelection", LevelSelection), ("Level1", Level1));
	}

	static void MainMenu () { Script<MainMenu> ("MainMenu"); }

	static void PlaneSelection () { Script<PlaneSelection> ("PlaneSelection"); }

	static void LevelSelection () { Script<LevelSelection> ("LevelSelection"); }

	/// <summary>
	/// The landing plane sits at the parked plane's pose; the main camera starts away from Cam1 and
	/// the cube, and the cube is near Cam1. cameras and failScript are made before the scripts that
	/// read the flags they clear, as Unity leaves the order open; DefaultExecutionOrder sets it.
	/// </summary>
	static void Level1 ()
	{
		Script<LevelManager> ("LevelManager");
		Script<GameManager> ("GameManager");
		Script<cameras> ("cameras");
		Script<TriggerScript> ("LandingPlane");
		Script<CompleteScript> ("ParkingZone", ("m", Asset (typeof (Material), "ParkingZone m")), ("timer", 60f), ("Coins", 50));
		Find ("Park").GetComponent<Image> ().fillAmount = 0;
		Script<CanvasManager> ("CanvasManager");
		Script<failScript> ("Plane1");
		Script<planecollision> ("plane1").gameObject.AddComponent<MeshRenderer> ();
		Find ("plane1").transform.parent = Find ("Plane1").transform;
		Find ("PlaneCube").AddComponent<Rigidbody> ();
		Script<PlaneMovement> ("PlaneMovement");
		Script<FR> ("FR");
		Script<CameraSwitch> ("CameraSwitch");
		Script<FanRotation> ("Fan");
		Script<PlaneRotation> ("PlaneRotation");
		Script<TimedObjectDestructor> ("TimedObjectDestructor", ("m_TimeOut", 3f), ("m_DetachChildren", true));
		new GameObject ("TimedObjectDestructor child").transform.parent = Find ("TimedObjectDestructor").transform;
		Script<inviteFriends> ("inviteFriends", ("startX", 0.25f), ("startY", 0.25f), ("valueX", 5000), ("valueY", 5000));
		Find ("main_Camera").transform.position = new Vector3 (0, 40, -120);
		Find ("Cam1").transform.position = new Vector3 (0, 10, -30);
		Find ("cube").transform.position = new Vector3 (0, 10, -33);
		Find ("Cam2").transform.position = new Vector3 (20, 10, 0);
		Find ("plane").transform.position = new Vector3 (0, 0, 30);
		Find ("PlanePoint").transform.position = new Vector3 (30, 0, 30);
	}

	/// <summary>
	/// Adds the script to the host object and fills its fields: a given value, or for a public field
	/// an object named after it, found in the scene or made.
	/// </summary>
	static T Script<T> (string host, params (string field, object value)[] values) where T : MonoBehaviour
	{
		var script = (Find (host) ?? Make (host)).AddComponent<T> ();
		foreach (var f in typeof (T).GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
			var value = values.FirstOrDefault (v => v.field == f.Name).value ?? (f.IsPublic ? Make (f.FieldType, f.Name) : null);
			if (value != null)
				f.SetValue (script, value);
		}
		return script;
	}

	static object Make (Type type, string name)
	{
		if (type.IsArray) {
			var array = Array.CreateInstance (type.GetElementType (), lengths[name]);
			for (int i = 0; i < array.Length; i++)
				array.SetValue (Make (type.GetElementType (), name + "[" + i + "]"), i);
			return array;
		}
		if (type == typeof (Material) || type == typeof (Texture))
			return Asset (type, name);
		if (type == typeof (GameObject))
			return Find (name) ?? Make (name);
		return type.IsSubclassOf (typeof (Component)) ? Make (name).AddComponent (type) : null;
	}

	static GameObject Make (string name)
	{
		var go = new GameObject (name);
		go.SetActive (!off.Contains (name) && !off.Contains (name.Split ('[')[0]));
		return go;
	}

	static Object Asset (Type type, string name)
	{
		if (!assets.TryGetValue (name, out var asset))
			assets[name] = asset = type == typeof (Material) ? new Material (name) : new Texture { name = name };
		return asset;
	}

	public static GameObject Find (string name) { return Engine.objects.FirstOrDefault (o => o.name == name); }

	public static void Run (string line)
	{
		var word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		var target = word.Length > 1 ? Find (word[1]) : null;
		try {
			if (word.Length == 0)
				return;
			else if (word[0] == "click" && word.Length > 1)
				Click (word[1], word.Skip (2).Select (n => (object)int.Parse (n)).ToArray ());
			else if (word[0] == "wait" && word.Length == 2)
				for (var frames = Math.Round (double.Parse (word[1], CultureInfo.InvariantCulture) / 0.02); frames > 0; frames--)
					Engine.Frame ();
			else if (word[0] == "show")
				Show ();
			else if (word[0] == "signin")
				Social.localUser.Authenticate (success => Debug.Log ("Signed in: " + success));
			else if ((word[0] == "enter" || word[0] == "exit" || word[0] == "hit") && word.Length > 1 && target == null)
				Console.WriteLine ("No object " + word[1] + " in this scene");
			else if (word[0] == "enter" && word.Length == 3)
				Engine.Enter (target, word[2]);
			else if (word[0] == "exit" && word.Length == 3)
				Engine.Exit (target, word[2]);
			else if (word[0] == "hit" && word.Length == 2)
				Engine.Hit (target);
			else
				Console.WriteLine ("Unknown command: " + line);
		} catch (FormatException) {
			Console.WriteLine ("Not a number in: " + line);
		}
		Engine.Settle ();
	}

	static void Click (string method, object[] args)
	{
		var types = args.Select (a => a.GetType ()).ToArray ();
		var script = Engine.objects.SelectMany (o => o.GetComponents<MonoBehaviour> ()).FirstOrDefault (s => s.GetType ().GetMethod (method, types) != null);
		if (script == null)
			Console.WriteLine ("No script in this scene has " + method + "(" + string.Join (", ", types.Select (t => t.Name)) + ")");
		else
			script.GetType ().GetMethod (method, types).Invoke (script, args);
	}

	static void Show ()
	{
		Console.WriteLine ("Scene " + Engine.scene);
		foreach (var o in Engine.objects) {
			var text = o.GetComponent<Text> ();
			var image = o.GetComponent<Image> ();
			Console.WriteLine ("  " + o.name + (o.activeSelf ? " on" : " off") + (text != null ? " \"" + text.text + "\"" : "")
				+ (image != null ? " fill " + image.fillAmount : "") + string.Concat (o.GetComponents<Behaviour> ().Where (b => !b.enabled).Select (b => ", " + b.GetType ().Name + " disabled")));
		}
		foreach (var m in assets.Values.OfType<Material> ().Where (m => m.mainTexture != null))
			Console.WriteLine ("  material " + m.name + ": " + m.mainTexture.name);
		Console.WriteLine ("  skybox " + RenderSettings.skybox?.name + ", AudioListener.pause " + AudioListener.pause + ", Time.timeScale " + Time.timeScale);
		var prefs = Path.Combine (Application.persistentDataPath, "prefs");
		Console.WriteLine ("  PlayerPrefs " + (File.Exists (prefs) ? string.Join (" ", File.ReadAllLines (prefs)) : ""));
	}
}
