// The JalriTo framework library on the engine stand-in, one piece a test; the objects are built and the
// mouse fed by the example (examples/framework).
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using JalriTo.Database;
using JalriTo.UI;
using JalriTo.Utils;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
	[Fact]
	public void Md5OfKnownTextsAndOfEveryLengthAroundThePadding()
	{
		Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", YYMD5.md5(""));
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", YYMD5.md5("abc"));
		Assert.Equal("57edf4a22be3c955ac49da2e2107b67a", YYMD5.md5("12345678901234567890123456789012345678901234567890123456789012345678901234567890"));
		for (int n = 50; n <= 130; n++)
		{
			string text = new string('a', n);
			Assert.Equal(System.Convert.ToHexStringLower(MD5.HashData(Encoding.ASCII.GetBytes(text))), YYMD5.md5(text));
		}
		Assert.True(YYMD5.verify("abc", "900150983CD24FB0D6963F7D28E17F72"));
		Assert.False(YYMD5.verify("abd", "900150983CD24FB0D6963F7D28E17F72"));
		// Text beyond ASCII is hashed as its UTF-8 bytes, as the other platforms hash it.
		string hero = System.Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes("关羽")));
		Assert.Equal(hero, YYMD5.md5("关羽"));
		Assert.Equal(hero, YYMD5.mdstring("关羽"));
	}

	[Fact]
	public void QuickUpwardDragGivesDragsThenAWipeUp()
	{
		// Engine.Reset comes first in each test that touches the engine, so objects or handlers
		// left by another test do not change what this one sees.
		Engine.Reset();
		FrameworkExample.Handlers();
		List<string> seen = new List<string>();
		// The callback records each event's type and whether its second float argument is above
		// zero, so the exact order of events can be compared as strings.
		GestureHandler.Handle("t", UIHelper.GetScreenBound(), (type, status) => seen.Add(type + " " + (status.floatArgs[1] > 0 ? "+" : "0")));
		// A press at (400, 240), the centre of the 800 by 480 screen that
		// WidgetMeasuredOnTheScreen expects, moved by 100 pixels in y.
		FrameworkExample.Mouse(false, FrameworkExample.Press(new Vector3(400, 240), new Vector3(0, 100)), 0);
		// The list is compared in full: a change in how many drag events the move yields, or a
		// wipe sent before the drags, fails here.
		Assert.Equal(new[] { "Drag +", "Drag +", "Drag +", "Drag +", "Drag +", "WipeUp +", "MouseUp +" }, seen);
	}

	[Fact]
	public void ScrollDraggedPastItsEndEasesBackToTheEnd()
	{
		Engine.Reset();
		FrameworkExample.Handlers();
		Transform cam = new GameObject("ScrollCamera").transform;
		// A range from 0 to 0 is refused, while one from -300 to 0 with pages of 200 is accepted.
		Assert.False(ScrollHandler.HandleScroll("none", cam, UIHelper.GetScreenBound(), 0f, 0f, 200f, ScrollType.Vert, false, true));
		Assert.True(ScrollHandler.HandleScroll("list", cam, UIHelper.GetScreenBound(), -300f, 0f, 200f, ScrollType.Vert, false, true));
		Vector3 end = FrameworkExample.Press(new Vector3(400, 100), new Vector3(0, 400));
		// A 400 pixel drag pulls the camera past the -300 end of its range while the finger is
		// down.
		Assert.True(cam.localPosition.y < -320f);
		FrameworkExample.Mouse(false, end, 250);
		for (int i = 0; i < 60; i++)
		{
			Engine.Frame(FrameworkExample.Step);
		}
		// After the release and 60 frames the camera has eased back to exactly -300, not just near
		// it.
		Assert.Equal(-300f, cam.localPosition.y);

		// Pages of 200 over a range of 400, a whole number of pages: page by page the list goes no further than -400.
		foreach (bool modal in new[] { false, true })
		{
			Transform pages = new GameObject("PageCamera").transform;
			if (modal)
			{
				Assert.True(ScrollHandler.HandleScrollAsModal("pages", pages, UIHelper.GetScreenBound(), -400f, 0f, 200f, ScrollType.Vert, true, true));
			}
			else
			{
				Assert.True(ScrollHandler.HandleScroll("pages", pages, UIHelper.GetScreenBound(), -400f, 0f, 200f, ScrollType.Vert, true, true));
			}
			for (int page = 0; page < 4; page++)
			{
				// Four pages are asked for where the range holds only two, so the last two
				// requests must leave the camera at -400.
				ScrollHandler.NextPage("pages");
				for (int i = 0; i < 60; i++)
				{
					Engine.Frame(FrameworkExample.Step);
				}
			}
			Assert.Equal(-400f, pages.localPosition.y);
		}
	}

	[Fact]
	public void DialogShownModalThenItsButtonHidesItAndCallsBack()
	{
		Engine.Reset();
		FrameworkExample.Handlers();
		SimpleDialogController dialog = FrameworkExample.BuildDialog();
		string answer = null;
		dialog.ShowDialog("id", "Title", "text", "OK", (id, button) => answer = id + " " + button);
		Transform panel = dialog.GetPanel("default").transform;
		Assert.True(dialog.GetChild(panel, "Bg").gameObject.activeInHierarchy);
		// While the dialog is shown it counts as one modal level.
		Assert.Equal(1, EnvVariables.ModalLevel);
		// The button is clicked by sending it the OnClick message directly.
		dialog.GetChild(panel, "BtnDefault").SendMessage("OnClick");
		Assert.Equal("id OK", answer);
		Assert.False(dialog.GetChild(panel, "Bg").gameObject.activeInHierarchy);
		Assert.Equal(0, EnvVariables.ModalLevel);

		// Over another modal dialog the level counts both, and hiding the dialog that is not shown changes nothing.
		EnvVariables.ModalLevel = 1;
		dialog.ShowDialog("id", "Title", "text", "OK", (id, button) => answer = id + " " + button);
		Assert.Equal(2, EnvVariables.ModalLevel);
		dialog.GetChild(panel, "BtnDefault").SendMessage("OnClick");
		Assert.Equal(1, EnvVariables.ModalLevel);
		// A second HidePanel finds nothing shown and leaves the level at 1.
		dialog.HidePanel();
		Assert.Equal(1, EnvVariables.ModalLevel);
	}

	[Fact]
	public void TreeDeactivatedWithAndWithoutItselfAndActivatedAgain()
	{
		Engine.Reset();
		GameObject root = new GameObject("Root");
		GameObject child = new GameObject("Child");
		child.transform.parent = root.transform;
		GameObject leaf = new GameObject("Leaf");
		leaf.transform.parent = child.transform;
		// FindChild finds a grandchild by name, so its search goes below the direct children.
		Assert.Equal(leaf.transform, Util.FindChild(root.transform, "Leaf"));
		// With false the root itself stays active and only its descendants are switched off.
		Util.DeactiveObject(root.transform, false);
		Assert.True(root.activeSelf);
		Assert.False(child.activeSelf || leaf.activeSelf);
		Util.ActiveObject(root.transform);
		Assert.True(leaf.activeInHierarchy);
		// Without the second argument the root is switched off as well.
		Util.DeactiveObject(root.transform);
		Assert.False(root.activeSelf || child.activeSelf || leaf.activeSelf);
	}

	[Fact]
	public void WidgetMeasuredOnTheScreen()
	{
		Engine.Reset();
		// After Engine.Reset the screen ratio is 800/480, which the test expects to be taken as an
		// Android device in landscape.
		Assert.Equal(TargetDeviceType.ANDROID_LANDSCAPE, Util.GetTargetDeviceType());
		Assert.Equal(800f / 480f, Util.GetScreenRadio());
		GameObject root = new GameObject("Root");
		Camera cam = root.AddComponent<Camera>();
		cam.orthographic = true;
		// With the screen 480 high, half the height over orthographicSize is 240 / 240 = 1, so one
		// world unit is one pixel.
		cam.orthographicSize = 240f;
		GameObject go = new GameObject("Label");
		go.transform.parent = root.transform;
		go.transform.localPosition = new Vector3(100, 50, 0);
		go.transform.localScale = new Vector3(20, 20, 1);
		UILabel label = go.AddComponent<UILabel>();
		label.text = "Hello";
		Assert.Equal(new Vector2(50, 20), UIHelper.GetWidgetSize(label));
		// The expected bounds fit a box centred at the screen centre plus the local offset, (400 +
		// 100, 240 + 50) = (500, 290), minus half of 50 by 20: (475, 280), with the size as the
		// last two values.
		Assert.Equal(new Vector4(475, 280, 50, 20), UIHelper.GetWigetBounds(go.transform));
	}

	[Fact]
	public void ButtonShowsTheSpriteOfItsState()
	{
		Engine.Reset();
		GameObject go = new GameObject("Button");
		// The object is inactive while the button is wired up, so the sprite names are all set
		// before SetActive(true) enables it.
		go.SetActive(false);
		YYUIButton button = go.AddComponent<YYUIButton>();
		button.background = go.AddComponent<UISprite>();
		button.backgroundOnEnabled = "normal";
		button.backgroundOnDisabled = "disabled";
		button.backgroundOnPressed = "pressed";
		button.backgroundOnHover = "hover";
		go.SetActive(true);
		Assert.Equal("normal", button.background.spriteName);
		go.SendMessage("OnHover", true);
		Assert.Equal("hover", button.background.spriteName);
		go.SendMessage("OnPress", true);
		Assert.Equal("pressed", button.background.spriteName);
		// Once the button is disabled, a press shows the disabled sprite rather than the pressed
		// one.
		button.enabled = false;
		go.SendMessage("OnPress", true);
		Assert.Equal("disabled", button.background.spriteName);
	}
}
