// Level 5, the shop loaded over the map or statistics screen (shopType 1), and the shop window it shares with
// the main menu's ShopPanel (shopType 2): item rows, buy prompt ("Prompt"), redeem-code panel; and the prefabs the
// shop loads (the level items, the buy prompt, the coin shop, the redeem answer).
using System.Collections.Generic;
using UnityEngine;
using Make = Build;

public static class ShopLevel
{
	// Heroes by PlayId 8..15, as the prompts name them.
	internal static readonly string[] HeroNames = { "Zhang Fei", "Zhao Yun", "Lv Bu", "Cao Cao", "Diao Chan", "Da Qiao", "Xiao Qiao", "Meng Huo" };
	/// <summary>
	/// Each upgrade name is both the name of its row object and the name handed to MenuLevel.Set
	/// along with that row.
	/// </summary>
	static readonly string[] Upgrades = { "Chicken", "Alcohol", "Book", "Horseshoe", "Invincible" };
	/// <summary>
	/// Roles and RoleSprites are read by the same index in Shop, so they must keep the same length
	/// and order; both follow the hero order of HeroNames.
	/// </summary>
	static readonly string[] Roles = { "RoleZf", "RoleZy", "RoleLb", "RoleCc", "RoleDc", "RoleDq", "RoleXq", "RoleMh" };
	static readonly string[] RoleSprites = { "zhangfei", "zhaoyun", "lvbu", "caocao", "diaochan", "daqiao", "xiaoqiao", "menghuo" };

	public static void Build()
	{
		Shop("Shop", 1);
	}

	/// <summary>
	/// Builds the whole window under a new root and returns that root; shopType is stored on the
	/// shop script and also picks where the window sits.
	/// </summary>
	public static GameObject Shop(string name, int shopType)
	{
		GameObject root = Make.Obj(name);
		shopWindowScripte shop = root.AddComponent<shopWindowScripte>();
		shop.shopType = shopType;
		shop.playNames = new List<string>(HeroNames);
		// These scene keys are the ones AndriodShopPrompt.OnCreatePrompt switches on to choose a
		// level's name, id and fee.
		shop.sceneNames = new List<string> { "chibisuo", "shuizhaisuo", "nanmansuo" };

		GameObject cam = Make.UICam("ShopCamera", root.transform);
		shop.thisCamera = cam.GetComponent<Camera>();
		GameObject window = Make.Obj("Window", cam.transform);
		// For example, shopType 2 puts the window at y 1003, and shopType 1 (or any other value)
		// leaves it at y 0.
		window.transform.localPosition = new Vector3(0, shopType == 2 ? 1003 : 0, 0);
		shop.target = window;
		shop.panelBG = Make.Sprite("Background", window.transform);
		Transform gold = Make.Obj("Gold", window.transform).transform;
		// Ten digit sprites, RunNum0 to RunNum9, under one Gold parent.
		for (int i = 0; i < 10; i++)
		{
			MenuLevel.Set(shop, "RunNum" + i, Make.Sprite("RunNum" + i, gold));
		}
		// Both buttons send their message to root, where the shopWindowScripte component was
		// added.
		shop.button1 = Make.Button("CoinsButton", window.transform, root, "OnClickGoRmbShop", "Buy coins");
		shop.button2 = Make.Button("BackButton", window.transform, root, "OnClickCellBacke", "Back");
		shop.conforme = Make.Obj("Conforme", window.transform);
		shop.upWonpenPanel = Make.Obj("UpWeapon", window.transform);
		shop.otherShopItem = Make.Obj("OtherItems", window.transform);

		// The item rows slide in and out with the window; the item camera scrolls them.
		GameObject items = Make.UICam("ItemCamera", root.transform);
		// The item camera is a second UI camera beside ShopCamera, and it is the one that gets the
		// drag-to-scroll component.
		items.AddComponent<UIDraggableCamera>();
		shop.itemCamer = items;
		Transform list = Make.Obj("Items", window.transform).transform;
		foreach (string upgrade in Upgrades)
		{
			MenuLevel.Set(shop, upgrade, Item(list, upgrade, 1).gameObject);
		}
		// The two consumables are kept in their own fields rather than being passed through
		// MenuLevel.Set.
		shop.ConsumInvin = Item(list, "ConsumInvin", 2).gameObject;
		shop.ConsumTreat = Item(list, "ConsumTreat", 2).gameObject;
		// Index i pairs the two arrays; for example, i = 1 makes row "RoleZy" with playName
		// "zhaoyun".
		for (int i = 0; i < Roles.Length; i++)
		{
			shopItemScripte role = Item(list, Roles[i], 3);
			role.playName = RoleSprites[i];
			MenuLevel.Set(shop, Roles[i], role.gameObject);
		}
		shop.shopItemExp = Make.Obj("ShopItemExp", list);
		shop.kmBrand = KmBrand(root.transform);
		// The prompt takes the item camera and the window camera, so both must exist before this
		// call; itemPanel holds the prompt's GameObject, not the script.
		shop.itemPanel = Prompt(root, items, cam).gameObject;
		// Only the redeem button and its camera are made here; the panel itself waits for a press.
		Redeem(root.transform, window.transform);
		return root;
	}

	// A row of the shop: an upgrade (type 1), a consumable (2), a hero (3) or a level (4); a click buys it.
	static shopItemScripte Item(Transform parent, string name, int itemType)
	{
		// Every row is a button sending OnClickPanelItem with no target object given; Level reuses
		// this builder for type 4 rows.
		GameObject go = Make.Button(name, parent, null, "OnClickPanelItem");
		shopItemScripte item = go.AddComponent<shopItemScripte>();
		item.itemType = itemType;
		item.RMBfuhao = "RMB";
		Make.Label("Name", go.transform, name);
		item.porpImg = Make.Sprite("Image", go.transform);
		item.statusTxt = Make.Label("Status", go.transform);
		item.priceMoney = Make.Label("Price", go.transform);
		item.porpNum = Make.Label("Count", go.transform);
		item.moneyImg = Make.Sprite("Coin", go.transform);
		string[] levels = { "porpLevelOne", "porpLevelTwo", "porpLevelThree", "porpLevelFour", "porpLevelFive" };
		// Level sprites pair with the porpLevel names by index; for example, i = 2 makes sprite
		// "Level3" for porpLevelThree.
		for (int i = 0; i < levels.Length; i++)
		{
			MenuLevel.Set(item, levels[i], Make.Sprite("Level" + (i + 1), go.transform));
		}
		return item;
	}

	// The banner that drops to show an achievement reached by buying.
	static GameObject KmBrand(Transform parent)
	{
		kmBrandScripe km = Make.Add<kmBrandScripe>("KmBrand", parent);
		// Six digit slots, RunNum0 to RunNum5, made as sliced sprites rather than plain ones.
		for (int i = 0; i < 6; i++)
		{
			MenuLevel.Set(km, "RunNum" + i, Make.Sliced("RunNum" + i, km.transform));
		}
		km.kmBrandPanel = Make.Obj("Brand", km.transform);
		km.kmBrandPanel.transform.localPosition = new Vector3(0, 152.2f, 0);
		km.ExpBrandPanel = Make.Obj("Achievement", km.transform);
		km.expImag = Make.Sprite("Medal", km.ExpBrandPanel.transform);
		km.expName = Make.Label("Name", km.ExpBrandPanel.transform);
		km.kmM = Make.Obj("Km", km.transform);
		return km.gameObject;
	}

	// The yes/no prompt the shop finds as "Prompt": buy confirmations, too little gold, and the menu's exit prompt.
	static ClosePromptScripte Prompt(GameObject shop, GameObject viewCar, GameObject mainCar)
	{
		// The prompt gets its own UI camera under the shop root, apart from the window and item
		// cameras.
		GameObject cam = Make.UICam("PromptCamera", shop.transform);
		ClosePromptScripte p = Make.Add<ClosePromptScripte>("Prompt", cam.transform);
		// mainPanel is the shop root, ViewCar the item camera and MainCar the window camera, as
		// passed in by Shop.
		p.mainPanel = shop;
		p.ViewCar = viewCar;
		p.MainCar = mainCar;
		// These two texts serve the menu's exit prompt rather than a purchase.
		p.ClosePlayTitle = "Exit";
		p.ClosePlayStater = "Leave the game?";
		p.myTitle = Make.Label("Title", p.transform);
		p.myText = Make.Label("Text", p.transform);
		p.OkButton = Make.Button("OkButton", p.transform, p.gameObject, "onClickPass", "OK");
		p.CloseButton = Make.Button("CloseButton", p.transform, p.gameObject, "onClickChildMouse", "Cancel");
		GameObject texts = Make.Obj("Texts", p.transform);
		// Column 0 is both the label's object name and the name given to MenuLevel.Set; column 1
		// is the caption written on it.
		string[,] captions =
		{
			{ "qianghua", "Upgrade" }, { "xiaohaopin", "Consumable" }, { "juese", "Hero" },
			{ "qianghuaTxt", "Upgrade this item?" }, { "xiaohaopinTxt", "Buy this item?" }, { "jueseTxt", "Unlock this hero?" },
			{ "Erroe", "Not enough gold. Buy coins?" }, { "jueseErroe", "This hero cannot be bought here." }, { "shangxianErro", "You can carry at most 99." },
		};
		// GetLength(0) counts rows, so the nine pairs above make nine labels.
		for (int i = 0; i < captions.GetLength(0); i++)
		{
			MenuLevel.Set(p, captions[i, 0], Make.Label(captions[i, 0], texts.transform, captions[i, 1]));
		}
		// All captions start hidden by deactivating their common parent.
		texts.SetActive(false);
		return p;
	}

	// The redeem-code panel, made anew at each press of the shop's redeem button (it destroys itself when it closes);
	// the code is typed on the phone's keyboard.
	static void Redeem(Transform shop, Transform window)
	{
		// The camera is made once per shop, and each new Cambist panel is placed under this same
		// camera.
		Transform cam = Make.UICam("CambistCamera", shop).transform;
		GameObject button = Make.Obj("RedeemButton", window);
		button.AddComponent<BoxCollider>();
		// FreshPanel gets a factory rather than a finished panel, so every call builds a new
		// Cambist under the shared camera.
		button.AddComponent<FreshPanel>().make = () => Cambist(cam);
		Make.Label("Label", button.transform, "Redeem code");
	}

	static GameObject Cambist(Transform cam)
	{
		CambistScript c = Make.Add<CambistScript>("Cambist", cam);
		c.initStr = "Enter a code";
		GameObject code = Make.Button("Code", c.transform, c.gameObject, "OnClickEditShareText");
		// The Code button's own label holds the typed code and starts out showing initStr.
		c.cambistNumber = code.AddComponent<UILabel>();
		c.cambistNumber.text = c.initStr;
		Make.Button("OkButton", c.transform, c.gameObject, "OnClickCambist", "Redeem");
		Make.Button("CancelButton", c.transform, c.gameObject, "OnClickCancel", "Cancel");
		c.loadingPlay = Make.Label("Loading", c.transform, "Checking the code...").gameObject;
		// The loading text stays hidden until a code is being checked.
		c.loadingPlay.SetActive(false);
		return c.gameObject;
	}

	public static void RegisterPrefabs()
	{
		// The three levels sold in the shop.
		Resources.Register("public/AndriodShopItem", () =>
		{
			GameObject go = Make.Obj("AndriodShopItem");
			go.AddComponent<UIDragCamera>();
			andriodOpenShopItem a = go.AddComponent<andriodOpenShopItem>();
			// Each level row is a type 4 item with ItemId 16, 17 or 18 and its sprite name, built
			// by Level.
			a.rolChibi = Level(go.transform, "Chibi", 16, "chibi");
			a.rolShuizhai = Level(go.transform, "Shuizhai", 17, "shuizhai");
			a.rolnanman = Level(go.transform, "Nanman", 18, "nanman");
			return go;
		});
		// The shop's prompt before a level or hero is paid for.
		Resources.Register("public/proSceneGram", () =>
		{
			GameObject go = Make.Obj("proSceneGram");
			AndriodShopPrompt p = go.AddComponent<AndriodShopPrompt>();
			Transform cam = Make.UICam("Camera", go.transform).transform;
			// AndriodShopPrompt fills these placeholders: OnCreatePrompt sets {SceneName} and
			// blanks {playName}, while OnCreatePromptPlayer sets {price} first, then {playName},
			// and blanks {SceneName}.
			p.AndriodText = "Pay to unlock {playName}{SceneName}?";
			p.AndriodPlaySellText = "Unlock {playName} for {price} gold?";
			p.chibi = "Chibi";
			p.dongwu = "the Water Fortress";
			p.nanman = "Nanman";
			p.andriodSceneText = Make.Label("Text", cam);
			Make.Button("OkButton", cam, go, "OnClickPass", "OK");
			Make.Button("CancelButton", cam, go, "ClierThisPrompt", "Cancel");
			return go;
		});
		// The coin shop: App Store products; its camera takes input on layer 8 (mask 256, as the game resets it).
		Resources.Register("public/CreateRmbPrompt", () =>
		{
			GameObject go = Make.Obj("CreateRmbPrompt");
			// Layer 8 corresponds to mask bit 1 << 8 = 256; RmbShopWindow saves this mask in
			// Start, sets it to 0 in LockThisButton and restores it in UnLockThisButton.
			go.layer = 8;
			RmbShopWindow w = go.AddComponent<RmbShopWindow>();
			GameObject cam = Make.UICam("Camera", go.transform);
			cam.GetComponent<UICamera>().eventReceiverMask = 256;
			w.MainCar = cam;
			w.monyLabel = Make.Label("Gold", cam.transform);
			// Each pair is a coin count and its RMB price; for example, row 0 gives a label of
			// 3000 coins, a price of "RMB 6", and a product id ending in "coins3000".
			string[,] products = { { "3000", "6" }, { "6000", "12" }, { "20000", "30" }, { "60000", "68" }, { "150000", "128" } };
			for (int i = 0; i < products.GetLength(0); i++)
			{
				GameObject row = Make.Button("Coins" + products[i, 0], cam.transform, null, "OnClickRmbPorp");
				rmbPorpItem item = row.AddComponent<rmbPorpItem>();
				item.RmbPorpId = "com.prinoto.sanguo.coins" + products[i, 0];
				item.GameMony = Make.Label("Coins", row.transform, products[i, 0]);
				item.Rmbprice = Make.Label("Price", row.transform, "RMB " + products[i, 1]);
				// Target is the coin shop root and SendButton is the row itself.
				item.Target = go;
				item.SendButton = row;
			}
			Make.Button("ShareButton", cam.transform, go, "OnClickShareWeibo", "Share for coins");
			// RmbShopWindow.OnClickCellBacke destroys the whole coin shop object.
			Make.Button("BackButton", cam.transform, go, "OnClickCellBacke", "Back");
			return go;
		});
		// The answer to a redeem code.
		Resources.Register("public/cambistPrompt", () =>
		{
			GameObject go = Make.Obj("cambistPrompt");
			CambistPromptSprite p = go.AddComponent<CambistPromptSprite>();
			Transform cam = Make.UICam("Camera", go.transform).transform;
			// One text for each outcome of a code: success, an empty entry, or an invalid code.
			p.succeed = "Code redeemed.";
			p.defeated = "Please enter a code.";
			p.invalid = "This code is invalid.";
			p.textLabel = Make.Label("Text", cam);
			Make.Button("OkButton", cam, go, "onClickPass", "OK");
			return go;
		});
	}

	/// <summary>
	/// A level row is an ordinary shop row of type 4 that also carries an ItemId, a sprite name and
	/// its own UIDragCamera.
	/// </summary>
	static GameObject Level(Transform parent, string name, int id, string sprite)
	{
		shopItemScripte item = Item(parent, name, 4);
		item.ItemId = id;
		item.playName = sprite;
		item.gameObject.AddComponent<UIDragCamera>();
		return item.gameObject;
	}
}
