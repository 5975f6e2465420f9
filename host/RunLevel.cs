// Levels 1-4, the runs: the object prefab_TempleRun with csTempleRun, the objects the run finds by name
// (camera rig, effects, sound sources) and the run's interface (score, blood, pause and end panels);
// and the prefabs the run loads by path: each level's tiles and scenery, the soldier, the props, the
// heroes and the bosses, as blank placeholders carrying the colliders, child names and animation clips
// the scripts look up. Tiles are 18 long (m_cellSpacing) and lie at the heights the code runs at.
using UnityEngine;

public static class RunLevel
{
	// Level n plays ScenesId n (1 Chibi, 2 Hulao Pass, 3, 4). By ScenesId: the folder of the level's tiles, and
	// the heights the hero runs at on stone and on the bridge (at most where the code sets him down when he
	// revives, in UpdatePlayer; cells lie at m_tileBaseHeightRuin).
	static readonly string[] Folders = { "", "ChiBi", "HuLaoGuan", "DongWu", "NanMan" };
	/// <summary>
	/// Indexed by ScenesId; index 0 is unused. Heights are measured from Base, which equals level
	/// 1's stone: level 2's bridge top is 3.78 - 0.78 = 3.0.
	/// </summary>
	static readonly float[] StoneTop = { 0f, 0.78f, 0.85f, 1.02f, 0.85f };
	static readonly float[] BridgeTop = { 0f, 2.13f, 3.78f, 3.7f, 3.77f };
	// The one tile each level lays on the other theme than its name says (CreateCellModel).
	static readonly string[] Swapped = { "", "", "m_HideTTile", "two_Bridge_ITile_BrokenHalfOx", "" };
	/// <summary>
	/// HalfLength 9 gives the 18-unit tile; HalfWidth 4 gives a path 8 wide.
	/// </summary>
	const float Base = 0.78f, HalfLength = 9f, HalfWidth = 4f;

	// Tile shapes (b: bridge height): I straight, L corner (arms to -z and +x), T fork (arms to -x and +x),
	// G a gap to jump (before the middle), H a ledge (the +x side of the path), R the ramp between the
	// heights (high at -z); then obstacles across the path at z: the low ones (jump) to jump, the others
	// bars to slide under.
	static readonly string[] Tiles =
	{
		"m_ITile I", "Bridge_ITile bI", "m_LTile L", "Bridge_LTile bL",
		"m_TTile T", "m_HideTTile T", "m_HideTtileInfo bT", "Bridge_TTile_HideHightBroken bT",
		"m_ITileBroken G", "Bridge_ITileBroken bG", "two_Bridge_ITile_BrokenOx bG",
		"m_ITileBrokenHalf H", "m_HideItileBroken H", "Bridge_ITileBrokenHalf bH", "Bridge_HideItileBroken bH",
		"two_Bridge_ITile_BrokenHalfOx bH", "m_hightLowChange R",
		"m_ITile_ObstacleJump I jump.Obst:0", "m_ITile_ObstacleDuck I deadObject:0",
		"Bridge_ITile_ObstacleJump bI Bridge.jump.Obst:0", "Bridge_ITile_ObstacleDuck bI Bridge.deadObject:0",
		"two_Special_ship_highOx bI deadObjectOx:0", "third_Special_Stone_Two_low bI jump.Obst:-1 jump.Obst:1",
		"third_Special_Stone_higth_low bI deadObject:-3 jump.Obst:4", "third_Special_higth_low I deadObject:-3 jump.Obst:4",
		"third_Special_twoRotate I deadObject:-2 deadObject:2", "third_Special_twoHigth bI",
	};
	static readonly string[] Scenery =
	{
		"m_Column", "m_Arch", "m_archStone_1", "m_archStone_2", "m_archStone_3", "m_archStone_4", "m_wood_floating_1",
		"m_wood_floating_2", "m_wood_floating_3", "m_Rock1", "m_Rock2", "m_Rock3", "m_Rock4", "m_Tree", "m_Ruin1", "m_Ruin2",
	};
	static readonly string[] Heroes = { "guanyu", "zhangfei", "zhaoyun", "diaochan", "lvbu", "caocao", "daqiao", "xiaoqiao", "menghuo" };
	static readonly string[] TwoMeshHeroes = { "diaochan", "xiaoqiao", "daqiao", "caocao" };
	static readonly string[] Banners = { "GeneralRun", "GeneralMeet", "GeneralWin", "Kill50", "Kill100", "Kill200", "Kill500", "Kill1000", "Kill2000" };
	static readonly string[] Props = { "m_jiu", "m_chaeken", "m_horstKey", "m_Fraction", "m_BossPorp", "isBattleKillBossForword", "isBattleKillBossLeft" };
	// Boss prefab, BossId, its single and its all-lane attack (the names playerCellSet hurts on).
	static readonly string[,] Bosses =
	{
		{ "CaoCaoBoss", "1", "caocaoSmill", "caocaoBig" }, { "LvBuBoss", "2", "bossBattleCard", "bossBattleAllCell" },
		{ "XiaoQiaoBoss", "3", "qiao_BossCellAttack", "qiao_BossAttackAll" }, { "MengHuBoss", "4", "menghuo_SmallAttack", "menghuo_BigAttackAll" },
	};

	public static void Make(int level)
	{
		// The runner is built first, since the camera rig, bars and signs below all point at it.
		GameObject runner = Build.Obj("prefab_TempleRun");
		csTempleRun run = runner.AddComponent<csTempleRun>();
		run.levelName = Folders[level];
		run.ScenesId = level;
		run.needPreInstance = new GameObject[0];
		run.m_goldCollectSound = runner.AddComponent<AudioSource>();
		// Level 2 gets mokeDie; every other level gets BGGoSeeAudio.
		if (level == 2)
		{
			run.mokeDie = Build.Obj("mokeDie");
		}
		else
		{
			run.BGGoSeeAudio = Build.Obj("BGGoSeeAudio");
		}
		run.m_Stone = Asset("run/bigStone");

		GameObject camera = Build.Obj("Main Camera");
		// The MainCamera tag is what Camera.main looks up.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
		camera.AddComponent<SmoothFollow>();
		Build.Add<skySmoothFollow>("FarSenceNew").TemplRun = runner;
		foreach (string name in new[] { "texiao", "jiutexiao", "routexiao", "matitexiao", "booksFe" })
		{
			Build.Add<efficet>(name);
		}
		Build.Add<AudioSource>("SeeCanCamera");
		Build.Add<AudioSource>("AudioNow");

		Transform root = Build.Add<UIRoot>("UI Root").transform;
		GameObject hudCamera = Build.UICam("Camera", root);
		Transform hud = hudCamera.transform;

		// The score and kills, the doubled-score sign and the revive sign.
		killerAndRunNumber numbers = Build.Add<killerAndRunNumber>("playerUI", hud);
		numbers.playerObj = runner;
		// Digits also fills the fields RunNum0..RunNum7 and killerNum0..killerNum5, besides
		// returning the arrays.
		numbers.RunNums = Digits<UISlicedSprite>(numbers, "RunNum", 8, numbers.transform, "s0");
		numbers.killerNums = Digits<UISlicedSprite>(numbers, "killerNum", 6, numbers.transform, "r0");
		numbers.twoTimeImg = Build.Sprite("twoTimeImg", numbers.transform, "x2");
		numbers.beRebornImg = Build.Obj("beRebornImg", numbers.transform);
		GameObject life = Build.Obj("life", numbers.beRebornImg.transform);
		Build.Anim(life, 1f, "shengming_a", "shengming_b_iphone");
		Mesh("heart", life.transform, "_Color");
		numbers.playerPanel = Build.Obj("playerPanel", numbers.transform);

		// Blood and anger: Blood and Anger are bars whose x scale is the amount (204 full).
		GameObject blood = Build.Obj("playerBlaod", hud);
		playerBlaodScripte bars = blood.AddComponent<playerBlaodScripte>();
		bars.Blood = Build.Sprite("Blood", blood.transform, "xue").gameObject;
		// 204 is a full bar.
		bars.Blood.transform.localScale = new Vector3(204f, 20f, 1f);
		bars.Anger = Build.Sprite("Anger", blood.transform, "nu").gameObject;
		bars.Anger.transform.localScale = new Vector3(204f, 20f, 1f);
		bars.playerSense = runner;
		bars.m_lookObject = Build.Obj("bloodPanel", blood.transform);
		playNewPlayBloodSee guide = blood.AddComponent<playNewPlayBloodSee>();
		guide.thisCamera = hudCamera.GetComponent<Camera>();
		guide.redPanel = Build.Obj("redPanel", blood.transform);
		guide.redjiantou = Build.Anim(Build.Obj("redjiantou", guide.redPanel.transform), 2f, "JC_new_jiantou").gameObject;
		guide.redwenzi = Build.Anim(Build.Obj("redwenzi", guide.redPanel.transform), 2f, "JC_new_red").gameObject;
		guide.bluePanel = Build.Obj("bluePanel", blood.transform);
		guide.bluejiantou = Build.Anim(Build.Obj("bluejiantou", guide.bluePanel.transform), 2f, "JC_new_jiantou").gameObject;
		guide.bluewenzi = Build.Anim(Build.Obj("bluewenzi", guide.bluePanel.transform), 2f, "JC_new_blue").gameObject;
		run.m_bloodLine = blood;
		run.scoureUIplayer = numbers.gameObject;

		GameObject pause = Build.Button("passButton", hud, null, "onClickPass");
		pause.AddComponent<passButtonOnClick>().passPause = Build.Sprite("passPause", pause.transform, "pause").gameObject;

		// The banners and the newbie guide's hints, and the anger and revive buttons.
		DigitalCreateDigital digital = Build.Add<DigitalCreateDigital>("createDigital", hud);
		digital.DigitalPanel = Build.Obj("DigitalPanel", digital.transform);
		foreach (string name in Banners)
		{
			// Each banner name must be a public field of DigitalCreateDigital; GetField returns
			// null for a missing one, and the SetValue call then throws.
			typeof(DigitalCreateDigital).GetField(name).SetValue(digital, Asset("run/" + name));
		}
		digital.NewBieGuide_JC = Asset("run/NewBieGuide_JC");
		digital.thisCamera = hudCamera.GetComponent<Camera>();
		digital.ClickButtonAnger = Build.Button("ClickButtonAnger", hud, digital.gameObject, "OnClickUseAngerShock");
		digital.ClickButtonLive = Build.Button("ClickButtonLive", hud, digital.gameObject, "OnClickUseLive");
		// Both buttons start hidden.
		digital.ClickButtonAnger.SetActive(false);
		digital.ClickButtonLive.SetActive(false);
		for (int i = 1; i <= 6; i++)
		{
			// Fills clip1..clip6 with JC_1..JC_6, each 4 seconds long.
			typeof(DigitalCreateDigital).GetField("clip" + i).SetValue(digital, Build.Clip("JC_" + i, 4f));
		}

		// The distance sign and the achievement reached during the run.
		kmBrandScripe km = Build.Add<kmBrandScripe>("kmBrand", hud);
		km.playerObj = runner;
		km.kmBrandPanel = Build.Obj("kmBrandPanel", km.transform);
		km.kmBrandPanel.transform.localPosition = new Vector3(0f, 152.2f, 0f);
		// The array is unused; only the fields RunNum0..RunNum5 of kmBrandScripe matter.
		Digits<UISlicedSprite>(km, "RunNum", 6, km.kmBrandPanel.transform, "s0");
		km.ExpBrandPanel = Build.Obj("ExpBrandPanel", km.transform);
		km.expImag = Build.Sprite("expImag", km.ExpBrandPanel.transform);
		km.expName = Build.Label("expName", km.ExpBrandPanel.transform);
		km.camera = hudCamera.GetComponent<Camera>();
		run.kmBrand = km.gameObject;

		Build.Sprite("EncounterBoss", hud, "EncounterBoss").gameObject.AddComponent<EncounterBossImage>();
		setPromptPanel unlock = Build.Add<setPromptPanel>("LockUnlock", hud);
		unlock.panelType = 2;
		unlock.onePanelPor = Build.Sprite("onePanelPor", unlock.transform, "unlockLevel").gameObject;
		unlock.twoPanelPor = Build.Sprite("twoPanelPor", unlock.transform, "unlockHero").gameObject;
		unlock.diaochanPanelPor = Build.Sprite("diaochanPanelPor", unlock.transform, "unlockDiaochan").gameObject;

		// The pause panel, with the confirmation before going home or trying again, and the end panel.
		onPausePanelScripte paused = Panel("PausePanel", root, 1, blood, numbers.gameObject, pause);
		Build.Button("resume", paused.pausePanel.transform, paused.gameObject, "onClickCellBack", "Resume");
		Build.Button("home", paused.pausePanel.transform, paused.gameObject, "clickwindow", "Home");
		Build.Button("retry", paused.pausePanel.transform, paused.gameObject, "reTayPlay", "Retry");
		PassCloseId confirm = Build.Add<PassCloseId>("passConfirm", paused.transform);
		// title/text show the texts of the choice: 1 going home, 2 trying again.
		string[] texts = { "title", "", "text", "", "title1", "Home", "text1", "Leave the battle?", "title2", "Retry", "text2", "Start the battle again?" };
		for (int i = 0; i < texts.Length; i += 2)
		{
			UILabel label = Build.Label(texts[i], confirm.transform, texts[i + 1]);
			label.gameObject.SetActive(i < 4);
			typeof(PassCloseId).GetField(texts[i]).SetValue(confirm, label);
		}
		Build.Button("ok", confirm.transform, confirm.gameObject, "onClickPass", "OK");
		Build.Button("cancel", confirm.transform, confirm.gameObject, "onClickChild", "Cancel");
		paused.createPassPanel = confirm.gameObject;
		onPausePanelScripte end = Panel("isDidePanel", root, 2, blood, numbers.gameObject, pause);
		Transform board = end.pausePanel.transform;
		end.button1 = Build.Button("again", board, end.gameObject, "PassReTayPlay", "Again");
		end.button2 = Build.Button("menu", board, end.gameObject, "onClickReturnWindow", "Main menu");
		end.button3 = Build.Button("shop", board, end.gameObject, "OnClickGoShop", "Shop");
		Build.Button("coins", board, end.gameObject, "OnClickGoRmbShop", "Buy coins");
		// The Weibo share button (onPausePanelScripte takes button4 as the WeiBojicheng of a challenge's share).
		end.button4 = Build.Button("share", board, null, null, "Share on Weibo");
		WeiBojicheng share = end.button4.AddComponent<WeiBojicheng>();
		share.Button1 = end.button1;
		share.Button2 = end.button2;
		end.createPassPanel = Build.Obj("passPanel", end.transform);
		ScoreEndWeiBo friends = Build.Add<ScoreEndWeiBo>("ScoreEnd", board);
		// Five friend slots, each with a name label and a picture.
		friends.lableNo = new UILabel[5];
		friends.imgNo = new UITexture[5];
		for (int i = 0; i < 5; i++)
		{
			friends.lableNo[i] = Build.Label("friend" + i, friends.transform);
			friends.imgNo[i] = Build.Add<UITexture>("picture" + i, friends.transform);
			friends.imgNo[i].material = new Material(Shader.Find("Unlit/Transparent Colored"));
		}
		friends.loading = Build.Sprite("loading", friends.transform, "loading").gameObject;
		friends.nobind = Build.Sprite("nobind", friends.transform, "bindWeibo").gameObject;
		friends.nobind.AddComponent<BoxCollider>();
		friends.nobind.AddComponent<ScoreEndWeiBoBind>();
		friends.bind = Build.Obj("bind", friends.transform);
		friends.Notfriends = Build.Sprite("Notfriends", friends.transform, "noFriends").gameObject;
	}

	// A pause or end panel: its board sits off screen (y 1019) until the panel slides it down.
	static onPausePanelScripte Panel(string name, Transform root, int useType, GameObject blood, GameObject numbers, GameObject pause)
	{
		GameObject camera = Build.UICam(name + "Camera", root);
		onPausePanelScripte panel = Build.Add<onPausePanelScripte>(name, camera.transform);
		panel.useType = useType;
		panel.camer1 = camera;
		panel.blaodUi = blood;
		panel.scoriUi = numbers;
		panel.pauseUi = pause;
		panel.pauseBgColor = Build.Sprite("bg", panel.transform, "black").gameObject;
		panel.pausePanel = Build.Obj("board", panel.transform);
		Transform board = panel.pausePanel.transform;
		// 1019 places the board off screen above the panel.
		board.localPosition = new Vector3(0f, 1019f, 0f);
		panel.ScoringLabel = Build.Label("ScoringLabel", board);
		panel.KillerLabel = Build.Label("KillerLabel", board);
		panel.KimiLabel = Build.Label("KimiLabel", board);
		panel.GoldLabel = Build.Label("GoldLabel", board);
		panel.stutsTitle = Build.Label("stutsTitle", board);
		panel.stutsOne = Build.Label("stutsOne", board);
		// Ten digit fields, RunNum0..RunNum9, start with an empty sprite name.
		Digits<UISprite>(panel, "RunNum", 10, board, "");
		panel.canSellnmb = Build.Sprite("canSellnmb", board);
		panel.canSellnmb.gameObject.AddComponent<AndroidSellPorpNmb>();
		panel.monyImg = Build.Sprite("monyImg", board, "money");
		panel.passPanelBg = Build.Obj("passPanelBg", panel.transform);
		panel.PeperNewSee = Build.Obj("PeperNewSee", board);
		Build.Anim(Build.Obj("stamp", panel.PeperNewSee.transform), 1f, "yinzhang");
		panel.PeperNewSee.SetActive(false);
		panel.pressBg = Build.Obj("pressBg", board);
		return panel;
	}

	// Digit sprites name0, name1 ... also set on the script's fields of those names.
	static T[] Digits<T>(MonoBehaviour script, string name, int count, Transform parent, string spriteName) where T : UISprite
	{
		T[] digits = new T[count];
		for (int i = 0; i < count; i++)
		{
			digits[i] = Build.Add<T>(name + i, parent);
			digits[i].spriteName = spriteName;
			// The script must have a public field named name + i, or GetField returns null and
			// SetValue throws.
			script.GetType().GetField(name + i).SetValue(script, digits[i]);
		}
		return digits;
	}

	// A blank model whose material has the colour property the scripts fade.
	static MeshRenderer Mesh(string name, Transform parent, string colour)
	{
		MeshRenderer mesh = Build.Add<MeshRenderer>(name, parent);
		mesh.sharedMaterial = new Material((Shader)null);
		mesh.sharedMaterial.SetColor(colour, Color.white);
		return mesh;
	}

	static GameObject Asset(string path)
	{
		return (GameObject)Resources.Load(path);
	}

	// A child box collider spanning min to max in the parent's space.
	static GameObject Box(string name, Transform parent, Vector3 min, Vector3 max, bool trigger = false)
	{
		GameObject go = Build.Obj(name, parent);
		// min (-4, -1, -9) and max (4, 0, 9) give a box centred at (0, -0.5, 0) with size (8, 1,
		// 18).
		go.transform.localPosition = (min + max) * 0.5f;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = max - min;
		box.isTrigger = trigger;
		return go;
	}

	static GameObject Tile(string spec, int scene)
	{
		string[] parts = spec.Split(' ');
		string shape = parts[1];
		// A tile is high when its shape says bridge ('b'), unless it is the level's swapped tile,
		// which flips it.
		bool high = (shape[0] == 'b') != (parts[0] == Swapped[scene]);
		float top = (high ? BridgeTop[scene] : StoneTop[scene]) - Base;
		float w = HalfWidth, l = HalfLength;
		GameObject tile = Build.Obj(parts[0]);
		tile.AddComponent<InvincibleCellScript>();
		Transform t = tile.transform;
		// Floors are one unit thick below the top; walls rise three units above it.
		Vector3 down = new Vector3(0f, top - 1f, 0f), up = new Vector3(0f, top, 0f), wall = new Vector3(0f, top + 3f, 0f);
		switch (shape[shape.Length - 1])
		{
			case 'I':
				Box("ColliderCube1", t, new Vector3(-w, 0f, -l) + down, new Vector3(w, 0f, l) + up);
				break;
			case 'L':
				// A missed turn runs into the wall ahead: DeadTurnLeftAndRight takes the missed left turns on
				// stone and the right ones on the bridge, DeadTurnLeftAndRight2 the others.
				Box("ColliderCube1", t, new Vector3(-w, 0f, -l) + down, new Vector3(l, 0f, w) + up);
				Box(high ? "TurnLeftRight" : "TurnLeftRight2", t, new Vector3(-w, 0f, w + 0.5f) + up, new Vector3(w, 0f, w + 1.5f) + wall);
				Box(high ? "TurnLeftRight2" : "TurnLeftRight", t, new Vector3(-w - 1.5f, 0f, -w) + up, new Vector3(-w - 0.5f, 0f, w) + wall);
				CloseFristDir arrows = tile.AddComponent<CloseFristDir>();
				arrows.leftDir = Build.Add<MeshRenderer>("leftDir", t).gameObject;
				arrows.rightDir = Build.Add<MeshRenderer>("rightDir", t).gameObject;
				break;
			case 'T':
				// The floor spans the full 18 across x, and runs from -9 to 4 along z.
				Box("ColliderCube1", t, new Vector3(-l, 0f, -l) + down, new Vector3(l, 0f, w) + up);
				Box("turnTdeadObject", t, new Vector3(-w, 0f, w + 0.5f) + up, new Vector3(w, 0f, w + 1.5f) + wall);
				break;
			case 'G':
				// The gap lies before the middle, where a revived hero is set down (UpdatePlayer).
				Box("ColliderCube1", t, new Vector3(-w, 0f, -l) + down, new Vector3(w, 0f, -6f) + up);
				Box("ColliderCube1", t, new Vector3(-w, 0f, -2f) + down, new Vector3(w, 0f, l) + up);
				break;
			case 'H':
				// The ledge keeps the middle of the path, so a hero who runs straight (no tilt) keeps his footing.
				Box("ColliderCube1", t, new Vector3(-1f, 0f, -l) + down, new Vector3(w, 0f, l) + up);
				break;
			case 'R':
				// Steps low enough for the hero to walk up, from the bridge at -z down to the stone.
				float hi = BridgeTop[scene] - Base, lo = StoneTop[scene] - Base;
				// There is one more step than the height difference needs at 0.15 a rise. On level
				// 2 that is 3.0 - 0.07 = 2.93, so ceil(19.53) + 1 = 21 steps, each about 0.86 long
				// and rising about 0.147.
				int steps = (int)System.MathF.Ceiling((hi - lo) / 0.15f) + 1;
				for (int i = 0; i < steps; i++)
				{
					float z = -l + 2f * l * i / steps;
					// Step i drops (hi - lo) * i / (steps - 1) from hi, so the last step is
					// exactly at lo. Every step box reaches down to lo - 1.
					Box("ColliderCube1", t, new Vector3(-w, lo - 1f, z), new Vector3(w, hi - (hi - lo) * i / (steps - 1), z + 2f * l / steps));
				}
				break;
		}
		for (int i = 2; i < parts.Length; i++)
		{
			string[] obstacle = parts[i].Split(':');
			float z = float.Parse(obstacle[1], System.Globalization.CultureInfo.InvariantCulture);
			// "jump" obstacles stand on the floor, one unit tall. The others are bars from 1.1 to
			// 3.1 above the floor. All are 0.6 deep around their z.
			float bottom = obstacle[0].Contains("jump") ? 0f : 1.1f;
			Box(obstacle[0], t, new Vector3(-w, top + bottom, z - 0.3f), new Vector3(w, top + bottom + (bottom > 0f ? 2f : 1f), z + 0.3f));
		}
		return tile;
	}

	static GameObject Hero(string name)
	{
		GameObject hero = Build.Obj("m_" + name);
		hero.AddComponent<Rigidbody>();
		CapsuleCollider capsule = hero.AddComponent<CapsuleCollider>();
		capsule.radius = 0.4f;
		capsule.height = 1.6f;
		// With a centre at 0.79 and a height of 1.6, the capsule spans from -0.01 to 1.59 above
		// the hero's origin.
		capsule.center = new Vector3(0f, 0.79f, 0f);
		hero.AddComponent<AudioSource>();
		Build.Anim(hero, 1f, "run", "jump", "tooBattle", "Injured", "slide_fake", "BossBattle", "myDide");
		// Only run loops; the other clips play through once.
		hero.animation["run"].wrapMode = WrapMode.Loop;
		playerCellSet cells = hero.AddComponent<playerCellSet>();
		cells.m_playerDust = Build.Obj("dust", hero.transform);
		Build.Obj("puff", cells.m_playerDust.transform);
		RiningOffOn rain = Build.Add<RiningOffOn>("setRunPark", hero.transform);
		rain.rinDian = Build.Obj("rinDian", rain.transform);
		Build.Add<SkinnedMeshRenderer>("player_Weapons", hero.transform);
		Build.Add<SkinnedMeshRenderer>("polySurface36", hero.transform);
		// These four heroes get a second body mesh, polySurface35.
		if (System.Array.IndexOf(TwoMeshHeroes, name) >= 0)
		{
			Build.Add<SkinnedMeshRenderer>("polySurface35", hero.transform);
		}
		// The camera's look objects ride with the hero: LookObject above him (its rest place LookObjectTwo),
		// LookObjectRight to his side (LookObjectRightPos), and the view of the boss ahead.
		Transform t = hero.transform;
		GameObject home = Build.Obj("LookObjectTwo", t), side = Build.Obj("LookObjectRightPos", t), boss = Build.Obj("BossLook", t);
		home.transform.localPosition = new Vector3(0f, 1.5f, 0f);
		side.transform.localPosition = new Vector3(1.5f, 1.5f, 0f);
		boss.transform.localPosition = new Vector3(0f, 2f, 1.5f);
		ChangeSeeObjectScripte look = Build.Add<ChangeSeeObjectScripte>("LookObject", t);
		ChangeSeeObjectScripte right = Build.Add<ChangeSeeObjectScripte>("LookObjectRight", t);
		look.transform.localPosition = home.transform.localPosition;
		right.transform.localPosition = side.transform.localPosition;
		look.SeeType = 1;
		look.LookObjectSee = home;
		look.LookRightObjectSee = right.gameObject;
		look.BossLookAt = boss;
		look.InvinciBleLookOb = home;
		right.LookObjectSee = look.gameObject;
		right.LookRightObjectSee = side;
		right.BossLookAt = boss;
		right.InvinciBleLookOb = side;
		return hero;
	}

	static GameObject Soldier()
	{
		GameObject soldier = Build.Obj("m_GoldCoin");
		soldier.AddComponent<Rigidbody>();
		CapsuleCollider capsule = soldier.AddComponent<CapsuleCollider>();
		capsule.radius = 0.4f;
		capsule.height = 1.6f;
		capsule.center = new Vector3(0f, 0.8f, 0f);
		Build.Anim(soldier, 1f, "idle", "death1", "death2", "death3", "Flying");
		soldier.animation["idle"].wrapMode = WrapMode.Loop;
		soldier.AddComponent<SoliderScript>().yingzi = Build.Obj("yingzi", soldier.transform);
		return soldier;
	}

	// A pickup or thrown prop: a trigger box.
	static GameObject Prop(string name)
	{
		GameObject prop = Build.Obj(name);
		BoxCollider box = prop.AddComponent<BoxCollider>();
		box.isTrigger = true;
		return prop;
	}

	static GameObject Boss(string name, int id, string single, string all)
	{
		GameObject boss = BossBody(name);
		BossCliderSet fight = boss.AddComponent<BossCliderSet>();
		fight.BossId = id;
		// BossBody has already made the BossBlood child that Find looks up here.
		fight.BossBlood = boss.transform.Find("BossBlood").gameObject;
		fight.AttackObjectCell = Attack(single, 1f);
		// The single attack is 1 wide; the all-lane one is 8 wide, the full width of the path.
		fight.AttackObjectAll = Attack(all, 2f * HalfWidth);
		return boss;
	}

	static GameObject BossBody(string name)
	{
		GameObject boss = Build.Obj(name);
		boss.AddComponent<Rigidbody>();
		BoxCollider body = boss.AddComponent<BoxCollider>();
		body.size = new Vector3(1f, 2f, 1f);
		body.center = new Vector3(0f, 1f, 0f);
		Build.Anim(boss, 1f, "run", "myBossBattle", "myBossBattle2", "Injured", "myDide");
		boss.animation["run"].wrapMode = WrapMode.Loop;
		foreach (string part in new[] { "polySurface36", "polySurface35", "BossWeapon" })
		{
			Build.Add<SkinnedMeshRenderer>(part, boss.transform);
		}
		bossBloodPlay bar = Build.Add<bossBloodPlay>("BossBlood", boss.transform);
		bar.UnderAttack = 6;
		bar.bloodImg = Build.Sprite("bloodImg", bar.transform, "bossBlood");
		return boss;
	}

	// A boss's attack, flying at the hero low enough to jump; the all-lane one is a solid wall for MengHuo.
	static GameObject Attack(string name, float width)
	{
		GameObject attack = Build.Obj(name);
		BoxCollider box = attack.AddComponent<BoxCollider>();
		box.size = new Vector3(width, 1f, 1f);
		box.center = new Vector3(0f, 0.5f, 0f);
		// Every attack is a trigger except menghuo_BigAttackAll, which collides as a solid wall.
		box.isTrigger = name != "menghuo_BigAttackAll";
		return attack;
	}

	// A banner (GeneralRun/Meet/Win, the kill counts): it plays "playVzi", and DigitalCreateDigital fades the
	// "_EmisColor" of its last child's material.
	static GameObject Banner(string name)
	{
		GameObject banner = Build.Obj(name);
		Build.Anim(banner, 1f, "playVzi");
		Mesh("text", banner.transform, "_EmisColor");
		return banner;
	}

	public static void RegisterPrefabs()
	{
		for (int scene = 1; scene <= 4; scene++)
		{
			// A copy for the closures: a for loop shares one variable, so without it every factory
			// would see the final value 5, which is past the end of Folders.
			int s = scene;
			foreach (string spec in Tiles)
			{
				string tile = spec;
				// Every tile is registered under every level's folder, e.g.
				// "ChiBi/Prefabs/m_ITile", and built with that level's heights.
				Resources.Register(Folders[s] + "/Prefabs/" + spec.Split(' ')[0], () => Tile(tile, s));
			}
			foreach (string name in Scenery)
			{
				string n = name;
				Resources.Register(Folders[s] + "/Prefabs/" + n, () => Build.Obj(n));
			}
		}
		Resources.Register("public/Prefabs/m_GoldCoin", Soldier);
		foreach (string name in Props)
		{
			string n = name;
			Resources.Register("public/Prefabs/" + n, () => Prop(n));
		}
		foreach (string name in Heroes)
		{
			string n = name;
			Resources.Register("public/Prefabs/m_" + n, () => Hero(n));
		}
		for (int i = 0; i < Bosses.GetLength(0); i++)
		{
			// These are declared inside the loop body, so each closure gets its own values.
			string name = Bosses[i, 0], single = Bosses[i, 2], all = Bosses[i, 3];
			int id = int.Parse(Bosses[i, 1]);
			Resources.Register("public/Prefabs/" + name, () => Boss(name, id, single, all));
		}
		// DaQiaoBoss is only a body: no BossCliderSet and no attacks.
		Resources.Register("public/Prefabs/DaQiaoBoss", () => BossBody("DaQiaoBoss"));
		foreach (string name in new[] { "public/Prefabs/battleEffects", "public/Prefabs/enBattleEffec", "public/chibiDust", "public/water_splash 1" })
		{
			string n = name;
			// The object is named after the last part of the path: "public/water_splash 1" gives
			// "water_splash 1".
			Resources.Register(n, () => Build.Obj(n.Substring(n.LastIndexOf('/') + 1)));
		}
		Resources.Register("public/321start", () =>
		{
			GameObject count = Build.Obj("321start");
			Build.Anim(count, 4f, "start");
			Build.Sprite("count", count.transform, "321start");
			return count;
		});
		Resources.Register("public/Wudi", () => Build.Anim(Build.Obj("Wudi"), 2f, "JC 8").gameObject);
		Resources.Register("public/newPeper", () =>
		{
			GameObject record = Build.Obj("newPeper");
			Build.Anim(Mesh("record", record.transform, "_EmisColor").gameObject, 1f, "tanchu");
			return record;
		});
		// After a death in the full game: pay (carrier billing) to revive, or end the run.
		Resources.Register("public/CMCC_backLife", () =>
		{
			GameObject dialog = Build.Obj("CMCC_backLife");
			UpdateVersionScripte life = dialog.AddComponent<UpdateVersionScripte>();
			Transform camera = Build.UICam("Camera", dialog.transform).transform;
			life.statusLabel = Build.Label("Text", camera, "Pay to revive?");
			Build.Button("buyLife", camera, dialog, "onClickCMCC_backLife", "Revive");
			Build.Button("back", camera, dialog, "OnClickGoBack", "No");
			return dialog;
		});
		foreach (string name in Banners)
		{
			string n = name;
			Resources.Register("run/" + n, () => Banner(n));
		}
		Resources.Register("run/NewBieGuide_JC", () =>
		{
			GameObject hint = Build.Obj("NewBieGuide_JC");
			Build.Anim(Build.Obj("phone", hint.transform), 2f, "phone");
			Build.Anim(Build.Obj("jiantou", hint.transform), 2f);
			return hint;
		});
		// The rolling stone of the fourth level.
		Resources.Register("run/bigStone", () =>
		{
			GameObject stone = Build.Obj("bigStone");
			stone.AddComponent<Rigidbody>();
			BoxCollider box = stone.AddComponent<BoxCollider>();
			box.size = new Vector3(1.5f, 1.5f, 1.5f);
			box.center = new Vector3(0f, 0.75f, 0f);
			stone.AddComponent<stoneMoveScript>().stoneType = 2;
			return stone;
		});
	}
}
