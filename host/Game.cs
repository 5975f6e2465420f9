// One start of the game: options, the engine's settings, the level loader and the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using UnityEngine;

public class Game
{
	public const float Step = 1f / 30f;
	public string DataPath = Path.Combine(Directory.GetCurrentDirectory(), "data");
	public RuntimePlatform Platform = RuntimePlatform.Android;
	public int NetworkType = 1;
	public int Signal = 1;
	public int ScreenWidth = 800;
	public int ScreenHeight = 480;
	public int Seed = 1;
	public bool Weibo = false;
	public CultureInfo Locale = CultureInfo.InvariantCulture;

	public Game(params string[] args)
	{
		// Options come in pairs, "--name value"; a last option with no value after it is ignored,
		// and an unknown name throws before anything starts.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			string value = args[i + 1];
			switch (args[i])
			{
				case "--data": DataPath = Path.GetFullPath(value); break;
				// Enum.Parse takes the member name as written, e.g. "IPhonePlayer", and throws on
				// a name that isn't a member.
				case "--platform": Platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), value); break;
				case "--network-type": NetworkType = int.Parse(value); break;
				case "--signal": Signal = int.Parse(value); break;
				case "--seed": Seed = int.Parse(value); break;
				// Only the exact value "1" turns it on; any other value leaves Weibo off.
				case "--weibo": Weibo = value == "1"; break;
				case "--locale": Locale = new CultureInfo(value); break;
				case "--screen":
					// "--screen 1024x768" gives width 1024 and height 768; a value without an 'x'
					// throws.
					string[] size = value.Split('x');
					ScreenWidth = int.Parse(size[0]);
					ScreenHeight = int.Parse(size[1]);
					break;
				default: throw new ArgumentException("unknown option " + args[i]);
			}
		}
	}

	public bool Quit
	{
		get { return Application.QuitRequested; }
	}

	// A start of the program: every static of the game and the engine as a new process has them.
	public void Start()
	{
		// Both the default for new threads and the current thread get the locale, so
		// culture-dependent formatting matches wherever the game runs.
		CultureInfo.DefaultThreadCurrentCulture = Locale;
		CultureInfo.CurrentCulture = Locale;
		// The resets come before every assignment below; done later, they would wipe the values
		// set here.
		ResetStatics(typeof(TempRunInfo).Assembly);
		Engine.Reset();
		Directory.CreateDirectory(DataPath);
		Application.persistentDataPath = DataPath;
		Application.platform = Platform;
		Screen.width = ScreenWidth;
		Screen.height = ScreenHeight;
		UnityEngine.Random.InitState(Seed);
		PluginInterface.NetworkType = NetworkType;
		PluginInterface.NetSignal = Signal;
		// The game's build switch: the carrier's build closes Weibo; --weibo 1 is the build with it open.
		TempRunInfo.CMCC_CLOSE_WEIBO = !Weibo;
		// Game Center signs the player in on the iPhone.
		Social.localUser.authenticated = Platform == RuntimePlatform.IPhonePlayer;
		Prefabs.Register();
		// The loader has to be in place before the first LoadLevel call.
		Application.LevelLoader = Levels.Load;
		Application.LoadLevel(0);
		// One step, so level 0 has run a frame before the first command.
		Engine.Frame(Step);
	}

	static void ResetStatics(Assembly assembly)
	{
		foreach (Type type in assembly.GetTypes())
		{
			// Open generic types have no concrete static fields to set, so they are skipped.
			if (type.ContainsGenericParameters)
			{
				continue;
			}
			// DeclaredOnly visits each static field once, by the type that declares it.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				// Constants can't be set, and readonly fields are left for the static constructor
				// run below to assign again.
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					// The field's default value: zero or false for value types, null for
					// references.
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
			if (type.TypeInitializer != null)
			{
				// Reflection won't run a static constructor twice; a call from emitted code does.
				DynamicMethod init = new DynamicMethod("init", null, Type.EmptyTypes, type.Module, true);
				ILGenerator il = init.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				init.Invoke(null, null);
			}
		}
	}

	public void Wait(float seconds)
	{
		// One frame per step until the time is up: "wait 1" runs about 30 frames. Zero or a
		// negative time runs none, and a requested quit stops the loop early.
		for (float t = 0; t < seconds && !Quit; t += Step)
		{
			Engine.Frame(Step);
		}
	}

	public void Command(string line, TextWriter output)
	{
		// At most two parts: the command word, and everything after it with its inner spaces kept.
		// Lines starting with '#' are comments.
		string[] words = line.Trim().Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return;
		}
		string rest = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			// The invariant culture makes "0.5" parse whatever --locale is set.
			case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "click": output.Write(Click(rest)); break;
			case "key":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				Engine.Frame(Step);
				break;
			case "swipe": Swipe(rest); break;
			// Only the text is set; no frame runs.
			case "type": JalriTo.Board.WeiboBoard.Typed = rest; break;
			case "drag": output.Write(Drag(rest)); break;
			case "back":
				TempRunInfo.androidIsCallBackCommand();
				Engine.Frame(Step);
				break;
			case "show": output.Write(Show()); break;
			case "quit": Application.Quit(); break;
			default: output.WriteLine("unknown command: " + words[0]); break;
		}
	}

	// What an NGUI click does: the function (OnClick by default) sent to the object at the path,
	// as a UIButtonMessage on that button would; refused for an object that `show` leaves out.
	public string Click(string rest)
	{
		string path = rest;
		string function = "OnClick";
		// The whole rest is tried as a path first, so a path containing spaces still works. Only
		// when no object has that name does the last word become the function: "UI Root/Camera/ok
		// onClickPass" sends onClickPass to "UI Root/Camera/ok".
		int space = rest.LastIndexOf(' ');
		if (space > 0 && GameObject.Find(rest) == null)
		{
			path = rest.Substring(0, space);
			function = rest.Substring(space + 1);
		}
		GameObject target = GameObject.Find(path);
		string refused = Refusal(target, rest, path);
		if (refused != null)
		{
			return refused;
		}
		// Only the nearest UICamera among the object and its parents decides. With no UICamera
		// above it, the click goes through.
		for (Transform t = target.transform; t != null; t = t.parent)
		{
			UICamera uiCamera = t.GetComponent<UICamera>();
			if (uiCamera != null)
			{
				if ((uiCamera.eventReceiverMask.value & (1 << target.layer)) == 0)
				{
					return "input locked: " + path + "\n";
				}
				break;
			}
		}
		// The clicked object itself is the message argument.
		target.SendMessage(function, target, SendMessageOptions.DontRequireReceiver);
		Engine.Frame(Step);
		return "";
	}

	// An NGUI drag of the object at the path by DX, DY pixels: press, drag, release.
	public string Drag(string rest)
	{
		string[] words = rest.Split(' ');
		int n = words.Length;
		// A path of at least one word, then one or two numbers. "a/b 10 -5" gives dx 10 and dy -5;
		// "a/b 10" gives dx 10 and dy 0.
		bool twoNumbers = n > 2 && float.TryParse(words[n - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out _);
		string path = string.Join(" ", words, 0, n - (twoNumbers ? 2 : 1));
		float dx = float.Parse(words[n - (twoNumbers ? 2 : 1)], CultureInfo.InvariantCulture);
		float dy = twoNumbers ? float.Parse(words[n - 1], CultureInfo.InvariantCulture) : 0;
		GameObject target = GameObject.Find(path);
		string refused = Refusal(target, path, path);
		if (refused != null)
		{
			return refused;
		}
		// Press, drag and release are all sent before the single frame runs.
		target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		target.SendMessage("OnDrag", new Vector2(dx, dy), SendMessageOptions.DontRequireReceiver);
		target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		Engine.Frame(Step);
		return "";
	}

	// Why a click or drag can't reach the object found at the path (null if it can): there is none, or `show` leaves it out.
	static string Refusal(GameObject target, string asked, string path)
	{
		if (target == null)
		{
			return "no object " + asked + "\n";
		}
		return OffScreen(target.transform) ? "not shown: " + path + "\n" : null;
	}

	// A mouse drag across the middle of the screen, a frame a step.
	public void Swipe(string direction)
	{
		// The swipe starts at the middle of the screen and takes three moves of 5% of the screen
		// height: on 800x480 that is 24 pixels each, 72 in all. Any word other than left, right or
		// up swipes down.
		Vector3 from = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		Vector3 way = direction == "left" ? Vector3.left : direction == "right" ? Vector3.right : direction == "up" ? Vector3.up : Vector3.down;
		Vector3 move = way * (Screen.height * 0.05f);
		Input.SetMouse(true, from);
		Engine.Frame(Step);
		for (int i = 1; i <= 3; i++)
		{
			Input.SetMouse(true, from + move * i);
			Engine.Frame(Step);
		}
		Input.SetMouse(false, from + move * 3);
		Engine.Frame(Step);
	}

	// Every active label's text and sprite's name, with its object path (a widget at alpha 0, or slid away from its camera's view, is not seen).
	public string Show()
	{
		StringBuilder text = new StringBuilder();
		// Inactive and off-screen objects are skipped. An object with both a label and a sprite
		// gives two lines.
		foreach (GameObject go in Engine.AllObjects)
		{
			if (!go.activeInHierarchy || OffScreen(go.transform))
			{
				continue;
			}
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && label.alpha > 0 && !string.IsNullOrEmpty(label.text))
			{
				// Newlines are written as \n, so each entry stays on one line.
				text.Append(PathOf(go.transform)).Append(": ").Append(label.text.Replace("\n", "\\n")).Append('\n');
			}
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null && sprite.enabled && sprite.alpha > 0 && !string.IsNullOrEmpty(sprite.spriteName))
			{
				text.Append(PathOf(go.transform)).Append(": [").Append(sprite.spriteName).Append("]\n");
			}
		}
		return text.ToString();
	}

	// A panel slid out of its camera's view: the scripts hide panels so, about 1000 units away.
	static bool OffScreen(Transform t)
	{
		// The first Camera among the object and its parents is measured against, in world units.
		// An object with no camera above it is never off screen.
		for (Transform p = t; p != null; p = p.parent)
		{
			if (p.GetComponent<Camera>() != null)
			{
				Vector3 away = t.position - p.position;
				return Mathf.Abs(away.x) > 900f || Mathf.Abs(away.y) > 900f;
			}
		}
		return false;
	}

	/// <summary>
	/// The object's name, prefixed by each parent's name and a '/', up to the root.
	/// </summary>
	public static string PathOf(Transform t)
	{
		string path = t.name;
		for (Transform p = t.parent; p != null; p = p.parent)
		{
			path = p.name + "/" + path;
		}
		return path;
	}
}
