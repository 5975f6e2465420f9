// Level 0, the main menu: MainPanel on "TempRunState" with its buttons, the menu's shop ("ShopPanel"),
// achievements, settings and about panels; and the prefabs the menus load by path: the map and hero screen,
// statistics, prompts and panels. Captions stand for the art's texts; missing art is left blank.
using System.Collections.Generic;
using UnityEngine;
using Make = Build;

/// <summary>
/// Builds level 0 in Build and, in RegisterPrefabs, the factories for the objects the menus load by
/// path. Everything is wired through the game scripts' public fields and NGUI button messages, so
/// object names and message strings must match what those scripts expect.
/// </summary>
public static class MenuLevel
{
	/// <summary>
	/// HeroKeys, HeroNames and HeroImages are parallel by index, and the loops are bounded by
	/// HeroKeys.Length, so the other two must be at least as long. For i = 2, MapPage sets page
	/// field "zhaoyun" to "Zhao Yun", and HeroScreen names a grid object "zhaoyun" and stores it in
	/// the hero field "heroImageThree".
	/// </summary>
	static readonly string[] HeroKeys = { "guanyu", "zhangfei", "zhaoyun", "lvbu", "diaochan", "caocao", "daqiao", "xiaoqiao", "menghuo" };
	static readonly string[] HeroNames = { "Guan Yu", "Zhang Fei", "Zhao Yun", "Lv Bu", "Diao Chan", "Cao Cao", "Da Qiao", "Xiao Qiao", "Meng Huo" };
	static readonly string[] HeroImages = { "heroImageOne", "heroImageTwo", "heroImageThree", "heroImageFour", "heroImageFive", "heroImageSix", "heroImageSeven", "heroImageEight", "heroImageNine" };
	/// <summary>
	/// Indexed by scan id minus one: id 1 is "Hulao Pass" and id 4 is "Nanman". MapPage and the
	/// statistics pages both count 1 to 4, so a fifth page would index past the end.
	/// </summary>
	static readonly string[] MapNames = { "Hulao Pass", "Chibi", "Water Fortress", "Nanman" };

	public static void Build()
	{
		// A root object of its own, outside the menu tree; MainPanel only reaches it through
		// laodPlay.
		GameObject load = Make.Obj("LoadPanel");
		load.AddComponent<LoadPanel>();
		Make.Label("Label", load.transform, "Loading...");

		// The menu; its own animation (t) opens with a clip whose end event sends the queued user actions.
		GameObject state = Make.Obj("TempRunState");
		MainPanel main = state.AddComponent<MainPanel>();
		state.AddComponent<AudioSource>();
		// Every clip gets a length of 1 second, and "Opening" comes first, so it becomes
		// anim.clip.
		Animation anim = Make.Anim(state, 1f, "Opening", "kaishi_iphone", "chengji_iphone", "shangdian_iphone");
		// Added separately because their lengths differ from the shared 1 second: a 4-second clip
		// and a looping 1-second clip.
		anim.AddClip(Make.Clip("saasdfjsakf", 4f), "saasdfjsakf");
		anim.AddClip(Make.Clip("ManHua_New_a_Iphone", 1f, WrapMode.Loop), "ManHua_New_a_Iphone");
		// The event's time equals the 1f length passed to Anim, which puts it at the end of
		// "Opening"; change both together. Animation events go to the components on the animated
		// object, here MainPanel.
		anim.clip.AddEvent(new AnimationEvent { functionName = "sendSaveActionStr", time = 1f });
		main.t = state;
		main.laodPlay = load;
		main.bgColorSprite = Make.Sprite("BgColor", state.transform);
		// Four UI cameras. Only camer1 gets the menu buttons and a second AudioSource; the other
		// three stay empty.
		main.camer1 = Make.UICam("Camera", state.transform);
		main.camer1.AddComponent<AudioSource>();
		main.camer2 = Make.UICam("Camera2", state.transform);
		main.camer3 = Make.UICam("Camera3", state.transform);
		main.camer4 = Make.UICam("Camera4", state.transform);
		Transform menu = main.camer1.transform;
		// Each button's UIButtonMessage targets the state object, so a click calls the named
		// method on MainPanel; the strings must match those method names exactly.
		Make.Button("StartButton", menu, state, "ClickStart", "Start");
		Make.Button("ShopButton", menu, state, "OnClickShop", "Shop");
		Make.Button("StatisticsButton", menu, state, "ClickTongjiNumber", "Statistics");
		Make.Button("AchievementsButton", menu, state, "clickExp", "Achievements");
		Settings(menu);
		// Built by hand without a UIButtonMessage: the click is left to the GameCenterController
		// on the same object.
		GameObject gameCenter = Make.Obj("GameCenterButton", menu);
		gameCenter.AddComponent<BoxCollider>();
		gameCenter.AddComponent<GameCenterController>();
		Make.Label("Label", gameCenter.transform, "Game Center");
		// About: a fresh panel at each press, with the menu locked until it closes.
		FreshPanel about = Make.Button("AboutButton", menu, state, "OnClickPassMy", "About").AddComponent<FreshPanel>();
		// A method group, so each press calls About and builds a new panel tree rather than
		// reusing one; the UIButtonMessage on the same button still sends OnClickPassMy to the
		// menu.
		about.make = About;
		about.function = "OnPassButtonAboutAndHelp";
		Make.Button("ExitButton", menu, state, "OnClickeExit", "Exit");

		// Three standalone root objects; no fields are set on them here.
		Make.Add<WeiboBoardController>("WeiboBoardController");
		Make.Add<jichengPlugIn>("StoreKitListener");
		Make.Label("Label", Make.Add<loginMumController>("LoginMum").transform, "Signing in to Weibo...");

		// The menu reads the shop's itemPanel through shopWindowScripte, so whatever
		// ShopLevel.Shop builds must carry that component.
		GameObject shop = ShopLevel.Shop("ShopPanel", 2);
		main.shopPanel = shop;
		main.androidSendPrompte = shop.GetComponent<shopWindowScripte>().itemPanel;

		// Achievements: the window and the rows' scrolling view, shown by the achievements button.
		ExpPanelMain exp = Make.Add<ExpPanelMain>("ExpPanel");
		// ExpPanel's own camera holds the title and the back button, whose message goes to
		// ExpPanelMain.
		GameObject expCam = Make.UICam("Camera", exp.transform);
		Make.Label("Title", expCam.transform, "Achievements");
		Make.Button("BackButton", expCam.transform, exp.gameObject, "OnClickCellBacke", "Back");
		// Placed at the root with a null parent, so Obj copies no layer onto it.
		GameObject view = Make.UICam("View UI", null);
		// The draggable camera and the row table are handed to MainPanel, not to ExpPanelMain,
		// which only knows both parts through exp.parts.
		main.viewUIcamer = view.AddComponent<UIDraggableCamera>();
		main.setSee = Make.Add<UITable>("Table", view.transform);
		exp.parts = new GameObject[] { expCam, view };
	}

	// Settings: three sliders (sensitivity, music, sound) whose thumbs are dragged; opened from the menu.
	static void Settings(Transform menu)
	{
		// Built under the menu camera, so Obj gives the slider panel the menu's layer.
		OpreationBar bar = Make.Add<OpreationBar>("Settings", menu);
		bar.myBar = Make.Add<UIPanel>("Bar", bar.transform);
		// DragButton sits on the Bar panel and holds the three thumbs created under that same
		// panel.
		DragButton sliders = bar.myBar.gameObject.AddComponent<DragButton>();
		sliders.sensitivityButton = Thumb("Sensitivity", bar.myBar.transform);
		sliders.musicButton = Thumb("Music", bar.myBar.transform);
		sliders.soundButton = Thumb("Sound", bar.myBar.transform);
		Opener("CloseButton", bar.transform, bar.gameObject, false, "Close");
		// Deactivated only after its children and close button exist. The settings opener is built
		// outside the bar, on the menu, so it stays clickable while the bar is hidden.
		bar.gameObject.SetActive(false);
		Opener("SettingsButton", menu, bar.gameObject, true, "Settings");
	}

	/// <summary>
	/// Each thumb gets a collider so NGUI can hit it, and a UIDragObject that moves the thumb
	/// itself.
	/// </summary>
	static Transform Thumb(string name, Transform bar)
	{
		GameObject go = Make.Obj(name, bar);
		go.AddComponent<BoxCollider>();
		UIDragObject drag = go.AddComponent<UIDragObject>();
		drag.target = go.transform;
		// A scale of (1, 0, 0) passes only the horizontal part of a drag, so thumbs slide along x.
		drag.scale = new Vector3(1f, 0f, 0f);
		Make.Label("Label", go.transform, name);
		return go.transform;
	}

	/// <summary>
	/// Returns the root object, because FreshPanel sends its function to whatever make returns.
	/// </summary>
	static GameObject About()
	{
		telecomAbout about = Make.Add<telecomAbout>("About");
		GameObject cam = Make.UICam("Camera", about.transform);
		about.BGColor = Make.Sprite("Bg", cam.transform);
		// The panel slides 1000 down into the camera's view.
		Transform anchor = Make.Obj("Anchor", cam.transform).transform;
		anchor.localPosition = new Vector3(0f, 1000f, 0f);
		about.panel = Make.Obj("Panel", anchor);
		Make.Label("Text", about.panel.transform, "Three Kingdoms Run");
		// Back sends OnClickCellBack to this panel's own telecomAbout, not to the menu.
		Make.Button("BackButton", about.panel.transform, about.gameObject, "OnClickCellBack", "Back");
		return about.gameObject;
	}

	// A button that shows (or hides) a panel.
	internal static GameObject Opener(string name, Transform parent, GameObject panel, bool show, string caption)
	{
		// With show true, UIButtonActivate activates the target on click; with false, it
		// deactivates it. MenuLevel uses this for the settings bar.
		GameObject go = Make.Obj(name, parent);
		go.AddComponent<BoxCollider>();
		UIButtonActivate activate = go.AddComponent<UIButtonActivate>();
		activate.target = panel;
		activate.state = show;
		Make.Label("Label", go.transform, caption);
		return go;
	}

	// Sets a script's public field by name (the inspector's numbered fields).
	internal static void Set(object script, string field, object value)
	{
		// GetField with no binding flags finds only public instance or static fields. A misspelled
		// or non-public name returns null, and SetValue then throws a NullReferenceException. A
		// value of the wrong type makes SetValue throw an ArgumentException.
		script.GetType().GetField(field).SetValue(script, value);
	}

	/// <summary>
	/// Binds each path to a factory that builds a new object tree. The path strings must equal the
	/// ones the scripts pass when they load these prefabs.
	/// </summary>
	public static void RegisterPrefabs()
	{
		Resources.Register("public/playGame/playGameCon", MapScreen);
		Resources.Register("public/Statistics/tongji", Statistics);
		// A row of the achievements panel.
		Resources.Register("itemExp", () =>
		{
			GameObject go = Make.Obj("itemExp");
			ExpItem item = go.AddComponent<ExpItem>();
			// UIDragCamera on a row passes drags on the row to the achievements view's draggable
			// camera.
			go.AddComponent<UIDragCamera>();
			go.AddComponent<UIPanel>();
			item.expImag = Make.Sprite("Medal", go.transform);
			item.expName = Make.Label("Name", go.transform);
			item.expCondition = Make.Label("Condition", go.transform);
			item.expReward = Make.Label("Reward", go.transform);
			// The script gets the sprite's GameObject, not the sprite, so it can show or hide the
			// mark.
			item.reachSign = Make.Sprite("Reached", go.transform, "reached").gameObject;
			return go;
		});
		// The version panel: a newer version (panelType 1), or activation asked for (2).
		Resources.Register("public/UpdateVersion", () =>
		{
			GameObject go = Make.Obj("UpdateVersion");
			UpdateVersionScripte u = go.AddComponent<UpdateVersionScripte>();
			Transform cam = Make.UICam("Camera", go.transform).transform;
			// Texts the version script chooses from; only statusLabel is a visible label built
			// here.
			u.newVersion = "A new version is out. Update now?";
			u.gameDemoStr = "Activate the full game?";
			u.demoStrTwo = "Only the full game can buy this. ";
			u.Resurrection = "Pay to revive?";
			u.statusLabel = Make.Label("Text", cam);
			Make.Button("OkButton", cam, go, "OnClickUpdateOpen", "OK");
			Make.Button("BackButton", cam, go, "OnClickGoBack", "Back");
			u.iosButton = Make.Button("IosButton", cam, go, "OnClickIosButton", "How to update");
			u.uiParmptPanel = Make.Label("IosHelp", cam, "Update from the App Store.").gameObject;
			// The iOS help starts hidden, even though its button is visible.
			u.uiParmptPanel.SetActive(false);
			return go;
		});
		// No SIM card (or a test build): nothing can be paid.
		Resources.Register("public/AndroidNotRamCord", () =>
		{
			GameObject go = Make.Obj("AndroidNotRamCord");
			CloseNoRamCard c = go.AddComponent<CloseNoRamCard>();
			Transform cam = Make.UICam("Camera", go.transform).transform;
			c.TextLabel = Make.Label("Text", cam, "No SIM card: nothing can be paid for.");
			c.SamsungString = "This test version cannot pay.";
			Make.Button("OkButton", cam, go, "OnClickPassOk", "OK");
			return go;
		});
		// No network (errorType 1), or a Weibo share's answer.
		Resources.Register("public/LineErorr", () =>
		{
			GameObject go = Make.Obj("LineErorr");
			CloseThisErrorLinkPanel p = go.AddComponent<CloseThisErrorLinkPanel>();
			Transform cam = Make.UICam("Camera", go.transform).transform;
			p.panelGruop = Make.Obj("Group", cam);
			p.textStuts = Make.Label("Text", p.panelGruop.transform, "No network connection.");
			Make.Button("OkButton", p.panelGruop.transform, go, "onClickPass", "OK");
			// Label sources in an inactive group; the script reads their texts, and they never
			// show on their own.
			GameObject texts = Make.Obj("Texts", go.transform);
			p.text1 = Make.Label("text1", texts.transform, "Posting to Weibo...");
			p.text2 = Make.Label("text2", texts.transform, "Posting failed.");
			p.text3 = Make.Label("text3", texts.transform, "This score was shared already.");
			p.text4 = Make.Label("text4", texts.transform, "The sharing reward was given already.");
			texts.SetActive(false);
			return go;
		});
		// Unlocking a hero from the hero screen: gold heroes for gold, the others by payment.
		Resources.Register("public/android/AndriodUnClockPlayer", () =>
		{
			GameObject go = Make.Obj("AndriodUnClockPlayer");
			AndriodUnClockScene a = go.AddComponent<AndriodUnClockScene>();
			Transform cam = Make.UICam("Camera", go.transform).transform;
			// playName is a new list copied from ShopLevel.HeroNames, so the script can change it
			// without touching the shop's array.
			a.PanelType = 2;
			a.playName = new List<string>(ShopLevel.HeroNames);
			a.AndriodTitle = "Unlock";
			a.AndriodText = "Pay to unlock {playName}?";
			a.AndriodPlaySellText = "Unlock {playName} for {price} gold?";
			a.IosUnlockPlayer = "Unlock this hero in the shop.";
			a.chibi = "Chibi";
			a.dongwu = "the Water Fortress";
			a.nanman = "Nanman";
			a.andriodSceneText = Make.Label("Text", cam);
			a.OkButton = Make.Button("OkButton", cam, go, "OnClickPass", "OK");
			a.CanclButton = Make.Button("CancelButton", cam, go, "ClierThisPrompt", "Cancel");
			return go;
		});
		// The back key during a run: leave for the main menu, or play on.
		Resources.Register("public/android/AndriodBackWordPlay", () =>
		{
			GameObject go = Make.Obj("AndriodBackWordPlay");
			// No fields set: both buttons send their messages to androidBackWordPlayGame on the
			// root.
			go.AddComponent<androidBackWordPlayGame>();
			Transform cam = Make.UICam("Camera", go.transform).transform;
			Make.Label("Text", cam, "Back to the main menu?");
			Make.Button("OkButton", cam, go, "OnClickPassCallBack", "Main menu");
			Make.Button("CancelButton", cam, go, "OnClickCancel", "Play on");
			return go;
		});
	}

	// The map screen (casfoo: choose a battlefield and start) with the hero screen (selectePlayer).
	static GameObject MapScreen()
	{
		// The prefab root holds two siblings: casfoo, the map screen with playGame, and
		// selectePlayer, the hero screen that HeroScreen adds at the end.
		GameObject root = Make.Obj("playGameCon");
		GameObject casfoo = Make.Obj("casfoo", root.transform);
		playGame play = casfoo.AddComponent<playGame>();
		play.functionName = "init";
		play.camer2 = Make.UICam("Camera", casfoo.transform);
		play.thisPanel = Make.Obj("Panel", play.camer2.transform);
		// Placed 1003 units up, like the statistics panel.
		play.thisPanel.transform.localPosition = new Vector3(0, 1003, 0);
		Transform panel = play.thisPanel.transform;
		GameObject battle = Make.Button("BattleButton", panel, casfoo, "OnClickeStatreBattle", "Battle");
		GameObject heroes = Make.Button("HeroButton", panel, casfoo, "OnClickSelectePlayer", "Heroes");
		GameObject shop = Make.Button("ShopButton", panel, casfoo, "OnClickGoShop", "Shop");
		GameObject back = Make.Button("BackButton", panel, casfoo, "OnClickCellBacke", "Back");
		GameObject attack = Make.Button("AttackButton", panel, casfoo, "OnClickAttackButton", "Challenge a friend");
		// Only the shop, heroes and challenge buttons go into these three fields. Battle and back
		// do not, and all four are passed on to the hero screen.
		play.addCloseObjec1 = shop;
		play.addCloseObjec2 = heroes;
		play.addCloseObjec3 = attack;
		play.canSellnmb = Make.Sprite("SellNmb", panel);
		play.canSellnmb.gameObject.AddComponent<AndroidSellPorpNmb>();
		play.BgColor = Make.Sprite("BgColor", panel);
		play.loadingPanel = Make.Label("Loading", panel, "Loading friends...").gameObject;
		// The sign-in prompt of the challenge button, on a camera of its own: the map's cameras are locked behind it.
		play.prompter = Make.Label("WeiboPrompt", Make.UICam("PromptCamera", casfoo.transform).transform, "Sign in to Weibo to challenge friends.").gameObject;
		play.prompter.AddComponent<AndroidWeiBoCallBack>();
		GameObject signIn = Make.Obj("SignInButton", play.prompter.transform);
		signIn.AddComponent<BoxCollider>();
		// The sign-in button reports to the map's root, casfoo.
		signIn.AddComponent<AttackFriendWeiBoBind>().thisParent = casfoo;
		Make.Label("Label", signIn.transform, "Sign in");
		Make.Button("CloseButton", play.prompter.transform, casfoo, "onClickChildMouse", "OK");
		// Empty placeholder objects that playGame needs references to.
		play.WeiBoController = Make.Obj("WeiBoController", casfoo.transform);
		play.thisGameObj1 = Make.Obj("Part1", casfoo.transform);
		play.thisGameObj5 = Make.Obj("Part5", casfoo.transform);
		play.thisGameObj6 = Make.Obj("Part6", casfoo.transform);
		play.thisGameObj7 = Make.Obj("Part7", casfoo.transform);
		play.camer5 = Make.UICam("Camera5", casfoo.transform);
		play.camer6 = Make.UICam("Camera6", casfoo.transform);

		// The battlefields, one page each; the arrows scroll the map camera.
		play.ViewUi = Make.Obj("ViewUi", casfoo.transform);
		// One camera serves as Scand, viweCarmer and the carrier of selecteUseringmap, which the
		// arrows message with "Left" and "Right".
		GameObject mapCam = Make.UICam("MapCamera", play.ViewUi.transform);
		mapCam.AddComponent<UIDraggableCamera>();
		selecteUseringmap maps = mapCam.AddComponent<selecteUseringmap>();
		play.Scand = mapCam;
		play.viweCarmer = mapCam;
		play.camer3 = Make.UICam("ArrowCamera", casfoo.transform);
		// The same arrow objects are stored both in playGame and in selecteUseringmap.
		play.thisGameObj2 = Arrow("Left", play.camer3.transform, mapCam, "Left", "left");
		play.thisGameObj4 = Arrow("Right", play.camer3.transform, mapCam, "Right", "right");
		maps.leftButton = play.thisGameObj2;
		maps.rightButton = play.thisGameObj4;
		play.target = Make.Obj("Maps", mapCam.transform);
		// Pages 1 to 4 are named Map1 to Map4 under "Maps", in scan-id order.
		for (int i = 1; i <= 4; i++)
		{
			MapPage(play.target.transform, i, casfoo);
		}

		// A locked battlefield's notice.
		GameObject unlockCam = Make.UICam("UnlockCamera", casfoo.transform);
		// panelType 1 is set here; the three sub-panels are empty objects the script switches
		// between.
		setPromptPanel unlock = Make.Add<setPromptPanel>("NotYetUnlock", unlockCam.transform);
		unlock.panelType = 1;
		unlock.onePanelPor = Make.Obj("One", unlock.transform);
		unlock.twoPanelPor = Make.Obj("Two", unlock.transform);
		unlock.diaochanPanelPor = Make.Obj("DiaoChan", unlock.transform);
		Make.Label("Text", unlock.transform, "This battlefield is locked: unlock it in the shop.");
		Make.Button("OkButton", unlock.transform, casfoo, "CloseNotYetUnLockPlay", "OK");

		HeroScreen(root.transform, play, battle, back, shop, attack);
		return root;
	}

	/// <summary>
	/// Uses the name as the caption, then adds an "Image" sprite and a UIImageButton whose normal
	/// sprite is the given name. MapScreen and Statistics both use it.
	/// </summary>
	static GameObject Arrow(string name, Transform parent, GameObject target, string function, string sprite)
	{
		GameObject go = Make.Button(name, parent, target, function, name);
		Make.Sprite("Image", go.transform);
		go.AddComponent<UIImageButton>().normalSprite = sprite;
		return go;
	}

	static void MapPage(Transform parent, int scanId, GameObject casfoo)
	{
		// For scanId 3 this builds "Map3", titled "Water Fortress", with an empty Checkpoint
		// sprite and a "Locked" label.
		OnButtonClickStaterGame page = Make.Add<OnButtonClickStaterGame>("Map" + scanId, parent);
		page.ScanId = scanId;
		page.playGame = casfoo;
		for (int i = 0; i < HeroKeys.Length; i++)
		{
			// Gives the page one string field per hero key, holding that hero's display name.
			Set(page, HeroKeys[i], HeroNames[i]);
		}
		Make.Label("Title", page.transform, MapNames[scanId - 1]);
		page.heroNameString = Make.Label("Hero", page.transform);
		page.heroImg = Make.Sprite("HeroImage", page.transform);
		page.MaxScor = Make.Label("MaxScore", page.transform);
		page.MaxKill = Make.Label("MaxKill", page.transform);
		page.MaxKimi = Make.Label("MaxDistance", page.transform);
		// Only page 1 gets a checkpoint sprite name and no "Locked" label, so AndriodText stays
		// unset there.
		page.Checkpoint = Make.Sprite("Checkpoint", page.transform, scanId == 1 ? "hulao" : "");
		if (scanId > 1)
		{
			page.AndriodText = Make.Label("Locked", page.transform, "Locked").gameObject;
		}
		page.wudiPorpNum = Make.Label("Invincible", page.transform);
		page.shengmingPorpNum = Make.Label("Revive", page.transform);
	}

	// The hero screen: the hero in view (HeroPanel, turned with the arrows), the price tags of the heroes, and
	// the hero image that chooses an owned hero or buys the one in view.
	static void HeroScreen(Transform root, playGame play, GameObject battle, GameObject back, GameObject shop, GameObject attack)
	{
		// The hero script gets the same battle, back, shop and challenge buttons the map screen
		// holds.
		selecteHero hero = Make.Add<selecteHero>("selectePlayer", root);
		hero.playState = play.gameObject;
		hero.stateButton = battle;
		hero.cellBackeButton = back;
		hero.shopButton = shop;
		hero.AttackPanelButton = attack;
		hero.moneyCell = "RMB ";
		hero.heroBgColor = Make.Sprite("BgColor", hero.transform).gameObject;
		hero.TachTrue = Make.Obj("TachTrue", hero.transform);
		GameObject cam = Make.UICam("HeroCamera", hero.transform);
		hero.thisCamera = cam.GetComponent<Camera>();
		SelectePlayer3DSence carousel = Make.Add<SelectePlayer3DSence>("HeroPanel", cam.transform);
		hero.heroPanel = carousel.gameObject;
		carousel.playPanel = Make.Obj("Heroes", carousel.transform);
		carousel.nameList = new List<string>(HeroNames);
		carousel.playerPorsionList = new List<string>();
		carousel.playerCondition = new List<string>();
		// Keeps nameList, playerPorsionList, playerCondition and the children of "Heroes" in
		// HeroNames order. For "Zhang Fei" that adds "Zhang Fei of the Three Kingdoms" and "Unlock
		// Zhang Fei".
		foreach (string name in HeroNames)
		{
			Make.Obj(name, carousel.playPanel.transform);
			carousel.playerPorsionList.Add(name + " of the Three Kingdoms");
			carousel.playerCondition.Add("Unlock " + name);
		}
		updatePlayerCondition info = Make.Add<updatePlayerCondition>("Info", carousel.transform);
		info.renminbi = "RMB 2.00";
		info.titleBar = "Unlock";
		info.heroName = Make.Label("Name", info.transform);
		info.heroPresent = Make.Label("Present", info.transform);
		info.unlockConditions = Make.Label("Unlock", info.transform);
		info.conditions = Make.Label("Conditions", info.transform);
		info.moneyNum = Make.Label("Price", info.transform);
		info.moneyImg = Make.Sprite("Coin", info.transform);
		carousel.playerPorsion = info.gameObject;
		Make.Button("BackButton", cam.transform, hero.gameObject, "cellBackeHeroPanel", "Back");
		Transform grid = Make.Obj("Grid", cam.transform).transform;
		// One price tag per hero, named by its key. For i = 0, "guanyu" with its Coin sprite and
		// Price label goes into the hero field "heroImageOne".
		for (int i = 0; i < HeroKeys.Length; i++)
		{
			updatePlayerRole role = Make.Add<updatePlayerRole>(HeroKeys[i], grid);
			role.renminbi = "RMB 2.00";
			role.playerRoleExp = Make.Obj("Tag", role.transform);
			role.moneyImage = Make.Sprite("Coin", role.playerRoleExp.transform);
			role.imgMoney = Make.Label("Price", role.playerRoleExp.transform);
			Set(hero, HeroImages[i], role.gameObject);
		}
		GameObject click = Make.UICam("ClickCamera", hero.transform);
		hero.ClickCamera = click.GetComponent<Camera>();
		// The Choose button messages the carousel (SelectePlayer3DSence), not selecteHero.
		Make.Button("HeroImage", click.transform, carousel.gameObject, "OnClickPassPlayer", "Choose");
		GameObject left = Make.UICam("LeftCamera", hero.transform);
		hero.leftCameraPos = left.GetComponent<Camera>();
		// The chained assignment gives the carousel and the hero script the same button, on a
		// camera of its own.
		carousel.buttonLeft = hero.LeftButton = Make.Button("LeftButton", left.transform, carousel.gameObject, "OnClickLeft", "<");
		GameObject right = Make.UICam("RightCamera", hero.transform);
		hero.RightCameraPos = right.GetComponent<Camera>();
		carousel.buttonRight = hero.rightButton = Make.Button("RightButton", right.transform, carousel.gameObject, "OnClickRight", ">");
	}

	// The statistics screen: a page of records a battlefield, gold, and the shop, coins and ranking buttons.
	static GameObject Statistics()
	{
		// All the screen's buttons send to the UI Root object, which carries both UIRoot and
		// sumNumStart.
		GameObject root = Make.Obj("tongji");
		GameObject uiRoot = Make.Obj("UI Root (2D)", root.transform);
		uiRoot.AddComponent<UIRoot>();
		sumNumStart sum = uiRoot.AddComponent<sumNumStart>();
		sum.camer1 = Make.UICam("Camera", uiRoot.transform);
		sum.camer2 = Make.UICam("Camera2", uiRoot.transform);
		sum.camer3 = Make.UICam("Camera3", uiRoot.transform);
		sum.camer4 = Make.UICam("Camera4", uiRoot.transform);
		sum.thisPanel = Make.Obj("Panel", sum.camer1.transform);
		sum.thisPanel.transform.localPosition = new Vector3(0, 1003, 0);
		Transform panel = sum.thisPanel.transform;
		sum.imagButton1 = Make.Button("ShopButton", panel, uiRoot, "OnClickGoShop", "Shop");
		sum.imagButton2 = Make.Button("CoinsButton", panel, uiRoot, "OnClickGoRmbShop", "Buy coins");
		// Plain objects with no collider or message; sumNumStart only gets references to them.
		sum.imagButton3 = Make.Obj("ChangeHero", panel);
		sum.imagButton4 = Make.Button("BackButton", panel, uiRoot, "OnClickCellBacke", "Back");
		sum.imagButton5 = Make.Obj("ShareButton", panel);
		GameObject rank = Make.Obj("RankButton", panel);
		rank.AddComponent<BoxCollider>();
		WeiboBoardShowPanel board = rank.AddComponent<WeiboBoardShowPanel>();
		board.parentPanel = uiRoot.GetComponent<UIRoot>();
		// The board panel is loaded once, while this prefab is being built, and not at each press.
		board.panelPrefab = (GameObject)Resources.Load("public/WeiboBoardPanel");
		Make.Label("Label", rank.transform, "Ranking");
		sum.canSellnmb = Make.Sprite("SellNmb", panel);
		sum.canSellnmb.gameObject.AddComponent<AndroidSellPorpNmb>();
		sum.CMCCNotImage = Make.Sprite("CMCCNotImage", panel);

		sum.ViweUI = Make.Obj("View Sdate", root.transform);
		// The pages sit under View Sdate, then Anchor, then Offset.
		Transform offset = Make.Obj("Offset", Make.Obj("Anchor", sum.ViweUI.transform).transform).transform;
		for (int a = 1; a <= 4; a++)
		{
			// Each page gets its index, the UI Root as sumNum, and its map name from MapNames[a -
			// 1].
			tongjiScripe page = Make.Add<tongjiScripe>("Page" + a, offset);
			page.a = a;
			page.sumNum = uiRoot;
			Make.Label("Title", page.transform, MapNames[a - 1]);
			foreach (string label in new string[] { "maxScense", "maxKimiter", "maxKill", "allScense", "allKimiter", "allKill" })
			{
				Make.Label(label, page.transform);
			}
			Transform gold = Make.Obj("Gold", page.transform).transform;
			// Sprites RunNum0 to RunNum9 go into page fields of the same names. For i = 7, sprite
			// "RunNum7" lands in page.RunNum7, so tongjiScripe needs all ten as public fields or
			// Set throws.
			for (int i = 0; i < 10; i++)
			{
				Set(page, "RunNum" + i, Make.Sprite("RunNum" + i, gold));
			}
		}
		GameObject viewCam = Make.UICam("ViewCamera", root.transform);
		viewCam.AddComponent<UIDraggableCamera>();
		selectTongjiMap pages = viewCam.AddComponent<selectTongjiMap>();
		sum.viweUICarmer = viewCam;
		// The arrows live on camera 2 but send "Left" and "Right" to the view camera's
		// selectTongjiMap. Each is stored in both sumNumStart and selectTongjiMap.
		sum.zuoButton = pages.leftButton = Arrow("Left", sum.camer2.transform, viewCam, "Left", "left");
		sum.youButton = pages.rightButton = Arrow("Right", sum.camer2.transform, viewCam, "Right", "right");
		return root;
	}
}
