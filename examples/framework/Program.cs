// Example: the JalriTo framework library (src/) on the engine stand-in. Each command builds the objects
// a piece needs, feeds input frame by frame and prints what the library gives back.
//   md5 TEXT [HASH] | dialog TITLE TEXT [BUTTON] | drag up|down|left|right|hold | scroll DY | util [WxH] | button
using System;
using System.Threading;
using JalriTo.Database;
using JalriTo.UI;
using JalriTo.Utils;
using UnityEngine;

public static class FrameworkExample
{
	public const float Step = 0.05f;

	public static int Main(string[] args)
	{
		string command = args.Length > 0 ? args[0] : "";
		if (command == "md5" && args.Length > 1)
		{
			Console.WriteLine("md5: " + YYMD5.md5(args[1]));
			Console.WriteLine("verify: " + YYMD5.verify(args[1], args.Length > 2 ? args[2] : YYMD5.md5(args[1]).ToUpperInvariant()));
		}
		else if (command == "dialog" && args.Length > 2)
		{
			Dialog(args[1], args[2], args.Length > 3 ? args[3] : "OK");
		}
		else if (command == "drag" && args.Length > 1)
		{
			Handlers();
			GestureHandler.Handle("drag", UIHelper.GetScreenBound(), Print);
			Vector3 move = args[1] == "up" ? new Vector3(0, 100) : args[1] == "down" ? new Vector3(0, -100) : args[1] == "left" ? new Vector3(-100, 0) : args[1] == "right" ? new Vector3(100, 0) : Vector3.zero;
			Mouse(false, Press(new Vector3(400, 240), move), 0);
		}
		else if (command == "scroll" && args.Length > 1)
		{
			Scroll(float.Parse(args[1]));
		}
		else if (command == "util")
		{
			UtilDemo(args.Length > 1 ? args[1] : "800x480");
		}
		else if (command == "button")
		{
			Button();
		}
		else
		{
			Console.Error.WriteLine("usage: md5 TEXT [HASH] | dialog TITLE TEXT [BUTTON] | drag up|down|left|right|hold | scroll DY | util [WxH] | button");
			return 1;
		}
		return 0;
	}

	static void Print(GestureType type, GestureStatus status)
	{
		Console.WriteLine(type + " " + status.floatArgs[0].ToString("0.#") + " " + status.floatArgs[1].ToString("0.#"));
	}

	// The scene object that carries the one gesture handler and the one scroll handler.
	public static void Handlers()
	{
		GameObject go = new GameObject("Handlers");
		go.AddComponent<GestureHandler>();
		go.AddComponent<ScrollHandler>();
	}

	// One frame with the mouse held or not at pos, after ms of real time (the gesture handler reads the clock).
	public static void Mouse(bool held, Vector3 pos, int ms)
	{
		Thread.Sleep(ms);
		Input.SetMouse(held, pos);
		Engine.Frame(Step);
	}

	// Press at from and move by 20 px a frame, 60 ms apart (no move: hold still 600 ms, a long press); returns where
	// the mouse is. Releasing at once after that is a wipe.
	public static Vector3 Press(Vector3 from, Vector3 move)
	{
		Mouse(true, from, 0);
		int steps = Mathf.FloorToInt(move.magnitude / 20f);
		for (int i = 1; i <= steps; i++)
		{
			Mouse(true, from + move * ((float)i / steps), 60);
		}
		if (steps == 0)
		{
			Mouse(true, from, 600);
		}
		return from + move;
	}

	// A camera transform scrolled within [-300, 0] (pages of 200) by a drag of DY, held still and released.
	public static void Scroll(float dy)
	{
		Handlers();
		Transform cam = new GameObject("ScrollCamera").transform;
		Console.WriteLine("handled: " + ScrollHandler.HandleScroll("list", cam, UIHelper.GetScreenBound(), -300f, 0f, 200f, ScrollType.Vert, false, true));
		Vector3 end = Press(new Vector3(400, 240), new Vector3(0, dy));
		Console.WriteLine("dragged to y = " + cam.localPosition.y.ToString("0.#"));
		Mouse(false, end, 250);
		string path = "";
		for (float last = float.NaN; last != cam.localPosition.y && path.Length < 2000; Engine.Frame(Step))
		{
			last = cam.localPosition.y;
			path += " " + last.ToString("0.#");
		}
		Console.WriteLine("released:" + path);
		Console.WriteLine("eased back to y = " + cam.localPosition.y.ToString("0.#"));
	}

	// The dialog as SimpleDialogController's code needs it: child panels named "DialogUI_" + name, the widgets it
	// looks up by name, a scroll root (UIRoot) with the scroll camera and the content label, and a button whose
	// message goes back to the controller. The root stays inactive until the fields are set, so Awake sees them.
	public static SimpleDialogController BuildDialog()
	{
		GameObject root = new GameObject("DialogUI");
		root.SetActive(false);
		SimpleDialogController dialog = root.AddComponent<SimpleDialogController>();
		dialog.dialogCamera = Child(root, "Camera").AddComponent<Camera>();
		dialog.dialogCamera.orthographic = true;
		dialog.dialogCamera.orthographicSize = Screen.height / 2f;
		GameObject panel = Child(root, "DialogUI_default");
		panel.AddComponent<UIPanel>();
		Child(panel, "LabelTitle").AddComponent<UILabel>().transform.localScale = new Vector3(24, 24, 1);
		Child(panel, "Bg").AddComponent<UISlicedSprite>();
		Child(panel, "BgTitle").AddComponent<UISlicedSprite>();
		GameObject button = Child(panel, "BtnDefault");
		button.AddComponent<UIButtonOffset>();
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = root;
		message.functionName = "OnClickDialogButtonDefault";
		Child(button, "BtnDefaultLabel").AddComponent<UILabel>();
		Child(panel, "ScrollAreaDefine");
		GameObject scroll = new GameObject("DialogScroll");
		dialog.scrollController = scroll.AddComponent<UIRoot>();
		dialog.scrollCamera = Child(scroll, "ScrollCamera").transform;
		dialog.scrollArea = Child(scroll, "ScrollArea").AddComponent<UIPanel>();
		dialog.scrollContent = Child(dialog.scrollArea.gameObject, "Content").AddComponent<UILabel>();
		dialog.scrollContent.transform.localScale = new Vector3(20, 20, 1);
		root.SetActive(true);
		return dialog;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static void Dialog(string title, string text, string buttonText)
	{
		Handlers();
		SimpleDialogController dialog = BuildDialog();
		UIPanel panel = dialog.GetPanel("default");
		Transform bg = dialog.GetChild(panel.transform, "Bg");
		dialog.ShowDialog("dialog-1", title, text.Replace("\\n", "\n"), buttonText, (id, button) => Console.WriteLine("callback: " + id + " " + button));
		for (int i = 0; i < 6; i++)
		{
			Engine.Frame(Step);
		}
		Console.WriteLine("shown: " + dialog.GetChild(panel.transform, "LabelTitle").GetComponent<UILabel>().text + " [" + dialog.GetChild(panel.transform, "BtnDefaultLabel").GetComponent<UILabel>().text + "]"
			+ ", visible " + bg.gameObject.activeInHierarchy + ", size " + bg.localScale.x + "x" + bg.localScale.y + ", content " + UIHelper.GetWidgetSize(dialog.scrollContent) + ", modal level " + EnvVariables.ModalLevel);
		Console.WriteLine("click " + dialog.GetChild(panel.transform, "BtnDefault").name);
		dialog.GetChild(panel.transform, "BtnDefault").SendMessage("OnClick");
		Console.WriteLine("hidden: visible " + bg.gameObject.activeInHierarchy + ", modal level " + EnvVariables.ModalLevel);
	}

	static void UtilDemo(string screen)
	{
		string[] size = screen.Split('x');
		Screen.width = int.Parse(size[0]);
		Screen.height = int.Parse(size[1]);
		Console.WriteLine("time " + Util.currentTimeMillis() + " ms, server time " + Util.currentServerTimeMillis() + " ms");
		Console.WriteLine("device " + Util.GetTargetDeviceType() + ", screen ratio " + Util.GetScreenRadio().ToString("0.###") + ", screen bounds " + UIHelper.GetScreenBound().size);
		GameObject root = new GameObject("Root");
		Camera cam = root.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = Screen.height / 2f;
		GameObject row = Child(Child(root, "Panel"), "Row");
		UILabel label = Child(row, "LabelTitle").AddComponent<UILabel>();
		label.text = "Hello";
		label.transform.localScale = new Vector3(20, 20, 1);
		label.transform.localPosition = new Vector3(100, 50, 0);
		Child(row, "Icon");
		Transform found = Util.FindChild(root.transform, "LabelTitle");
		Console.WriteLine("find LabelTitle: " + found.parent.parent.name + "/" + found.parent.name + "/" + found.name + ", find Missing: " + (Util.FindChild(root.transform, "Missing") == null ? "null" : "found"));
		Console.WriteLine("widget size " + UIHelper.GetWidgetSize(label) + ", screen position " + UIHelper.GetWigetPosition(cam, label.transform) + ", bounds " + UIHelper.GetWigetBounds(label.transform));
		Util.DeactiveObject(root.transform, false);
		Console.WriteLine("deactivate without itself: " + Tree(root.transform));
		Util.ActiveObject(root.transform);
		Console.WriteLine("activate:                  " + Tree(root.transform));
		Util.DeactiveObject(root.transform);
		Console.WriteLine("deactivate with itself:    " + Tree(root.transform));
	}

	static string Tree(Transform t)
	{
		string text = t.name + (t.gameObject.activeSelf ? "+" : "-");
		for (int i = 0; i < t.childCount; i++)
		{
			text += " " + Tree(t.GetChild(i));
		}
		return text;
	}

	static void Button()
	{
		GameObject go = new GameObject("YYUIButton");
		go.SetActive(false);
		YYUIButton button = go.AddComponent<YYUIButton>();
		button.background = Child(go, "Background").AddComponent<UISprite>();
		button.backgroundOnEnabled = "btn_normal";
		button.backgroundOnDisabled = "btn_disabled";
		button.backgroundOnPressed = "btn_pressed";
		button.backgroundOnHover = "btn_hover";
		go.SetActive(true);
		Console.WriteLine("enabled: " + button.background.spriteName);
		go.SendMessage("OnHover", true);
		Console.WriteLine("hover: " + button.background.spriteName);
		go.SendMessage("OnHover", false);
		go.SendMessage("OnPress", true);
		Console.WriteLine("pressed: " + button.background.spriteName);
		go.SendMessage("OnPress", false);
		Console.WriteLine("released: " + button.background.spriteName);
		button.enabled = false;
		go.SendMessage("OnPress", true);
		Console.WriteLine("disabled, pressed: " + button.background.spriteName + " (takes input: " + button.isEnabled + ")");
		button.enabled = true;
		Console.WriteLine("enabled again: " + button.background.spriteName);
	}
}
