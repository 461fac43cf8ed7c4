// The engine player's part: builds the scenes in code, steps frames, and turns the commands typed
// on standard input into taps and key presses.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	// Objects that a script shows later start hidden.
	static readonly string[] hidden = { "podMenu", "help", "levelComplete", "MoreGamess", "Help_1", "Help_2", "Help_3",
		"playVideoBtn", "Video_text", "water_label", "water_label2", "GameComplete", "AcceptReset", "TipsContainer",
		"Banner", "PW2", "Rebus", "StartTutorial", "Tap", "S2", "P2", "WS_2", "Back", "NextWord", "EndTutorial" };
	/// <summary>
	/// Objects made by Child since the last scene build; each takes the next count as its offset,
	/// so places differ within a scene.
	/// </summary>
	static int placed;

	/// <summary>
	/// Builds the scene named by the first argument, or the menu, then runs each input line; a
	/// failing command prints only its message, the loop goes on, and settings are saved once input
	/// ends.
	/// </summary>
	public static void Main (string[] args) {
		Start (args.Length > 0 ? args [0] : "menu");
		for (string line; (line = Console.ReadLine ()) != null;) {
			try {
				Run (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
		}
		PlayerPrefs.Save ();
	}

	public static void Start (string scene) {
		Application.scenes = new[] { "tutorial", "menu", "level" };
		Application.build = Build;
		BoxAI box = Add<BoxAI> ();
		// The template's label is hidden, so grid letters start hidden; Resources.Load of gui/box
		// returns this object for cloning.
		box.lb.gameObject.SetActive (false);
		Resources.prefabs ["gui/box"] = box.gameObject;
		Resources.prefabs ["gui/help"] = Add<HelpAI> ().gameObject;
		// Prefabs are not scene objects.
		GameObject.all.Clear ();
		Application.LoadLevel (scene);
		Application.Frame ();
	}

	/// <summary>
	/// send PATH METHOD, key KEYCODE, wait SECONDS, show PATH or load SCENE; then one frame.
	/// </summary>
	public static void Run (string line) {
		// An empty line gives no words and falls to the usage text without a frame; a missing
		// argument throws IndexOutOfRangeException, which Main prints.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault ()) {
		case "send":
			Find (w [1]).SendMessage (w [2]);
			break;
		case "key":
			// Down for one frame and up the next, so GetKeyDown and GetKeyUp are each true once;
			// Enum.Parse throws on a name that KeyCode lacks.
			KeyCode key = Enum.Parse<KeyCode> (w [1]);
			Input.down.Add (key);
			Application.Frame ();
			Input.down.Clear ();
			Input.up.Add (key);
			Application.Frame ();
			Input.up.Clear ();
			break;
		case "wait":
			// One frame per 0.05 s step, so wait 1 runs about 20 frames; with timeScale 0 the
			// frames run but game time stays still.
			for (float t = float.Parse (w [1], CultureInfo.InvariantCulture); t > 0; t -= 0.05f)
				Application.Frame ();
			break;
		case "show":
			Show (Find (w [1]).transform, "");
			break;
		case "load":
			Application.LoadLevel (w [1]);
			break;
		default:
			Console.WriteLine ("commands: send PATH METHOD, key KEYCODE, wait SECONDS, show PATH, load SCENE");
			return;
		}
		Application.Frame ();
	}

	/// <summary>Names joined by "/"; a number picks the child at that index.</summary>
	public static GameObject Find (string path) {
		string[] names = path.Split ('/');
		// The first name is matched among all scene objects, hidden ones included; later names
		// walk down. Example: container/0/lb is container, its first child, then that child's lb.
		// An all-digit name is always an index, and one out of range throws
		// ArgumentOutOfRangeException.
		GameObject g = GameObject.all.FirstOrDefault (o => o.name == names [0]) ?? throw new Exception ("no object " + names [0]);
		foreach (string name in names.Skip (1))
			g = (int.TryParse (name, out int i) ? g.transform.children [i] : g.transform.Find (name) ?? throw new Exception ("no object " + name)).gameObject;
		return g;
	}

	static void Show (Transform t, string indent) {
		GameObject g = t.gameObject;
		// Shown or hidden follows the whole parent chain; x and y are world positions with at most
		// two decimals.
		string line = indent + g.name + (g.activeInHierarchy ? " shown" : " hidden") + string.Format (CultureInfo.InvariantCulture, " at {0:0.##},{1:0.##}", t.position.x, t.position.y);
		if (g.GetComponent<UILabel> () != null)
			line += " text=" + g.GetComponent<UILabel> ().text;
		if (g.GetComponent<tk2dTextMesh> () != null)
			line += " text=" + g.GetComponent<tk2dTextMesh> ().shownText;
		if (g.GetComponent<UISprite> () != null)
			line += " sprite=" + g.GetComponent<UISprite> ().spriteName;
		if (g.GetComponent<UITexture> () != null)
			line += " texture=" + g.GetComponent<UITexture> ().mainTexture?.name;
		Console.WriteLine (line);
		foreach (Transform c in t.children)
			Show (c, indent + "  ");
	}

	/// <summary>
	/// placed restarts so each scene gets the same positions; 0 is the tutorial, 1 the menu and any
	/// other index a level.
	/// </summary>
	static void Build (int scene) {
		placed = 0;
		if (scene == 0) {
			Add<TutorialManager> ();
			Child (null, "LettersSet_1", "L_1_1", "L_5_1", "L_7_1");
			Child (null, "LettersSet_2", "L_3_1", "L_4_1", "L_5_1", "L_8_1");
			Child (null, "WordSet_1", "L_5");
		} else if (scene == 1) {
			Add<MenuAI> ();
		} else {
			Level ();
		}
	}

	static void Level () {
		GameObject manager = new GameObject ("gameManager");
		manager.AddComponent<AudioSource> ();
		gameManager gm = manager.AddComponent<gameManager> ();
		// The hint prices: the whole word, each letter at a 20% chance, the first letter, a random letter.
		gm.prices = new int[] { 100, 40, 30, 20 };
		// Set by hand before Fill, which skips set fields, so Fill(gm) keeps texture and texCont
		// instead of making new children.
		GameObject texture = Child (manager.transform, "texture");
		gm.texture = texture.AddComponent<UITexture> ();
		gm.texCont = texture.AddComponent<TuxtureAI> ();
		gm.texCont.texture = gm.texture;
		gm.texCont.collider = texture.AddComponent<BoxCollider> ();
		Fill (gm.texCont);
		Fill (gm);
		// Renamed after creation, so it is reached as level_complete, yet it stays hidden because
		// the list was checked under levelComplete.
		gm.levelComplete.name = "level_complete";
		Child (gm.levelComplete.transform, "CoinForShare");
		Child (gm.podMenu.transform, "CoinForShare");
		Child (null, "Center", "GameComplete", "AcceptReset", "TipsContainer");

		BannerAI banner = new GameObject ("BannerAI").AddComponent<BannerAI> ();
		banner.AllBanner = Child (banner.transform, "Banner", "PW2", "Rebus");
		banner.Banner = banner.AllBanner.AddComponent<UITexture> ();
		new GameObject ("RevMobItem").AddComponent<RevMobItem> ();
		new GameObject ("ServiceAI").AddComponent<ServiceAI> ();
	}

	/// <summary>A script on an object named after its class, each object field filled.</summary>
	static T Add<T> () where T : Component {
		T script = new GameObject (typeof(T).Name).AddComponent<T> ();
		Fill (script);
		return script;
	}

	/// <summary>Each empty public field that holds an object gets a new one named after the field.</summary>
	static void Fill (Component script) {
		// Inherited public fields count too, but set ones such as gameObject and transform are
		// skipped, and fields of other types, such as strings or numbers, stay as they are.
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			if (f.GetValue (script) != null)
				continue;
			if (f.FieldType == typeof(AudioClip))
				f.SetValue (script, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof(GameObject))
				f.SetValue (script, Child (script.transform, f.Name));
			else if (typeof(Component).IsAssignableFrom (f.FieldType))
				f.SetValue (script, Child (script.transform, f.Name).AddComponent (f.FieldType));
		}
	}

	static GameObject Child (Transform parent, string name, params string[] children) {
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		// ++placed runs first: the first object of a scene sits at 10,5, the second at 20,10.
		g.transform.localPosition = new Vector3 (++placed * 10, placed * 5, 0);
		g.SetActive (!hidden.Contains (name));
		foreach (string child in children)
			Child (g.transform, child);
		return g;
	}
}
