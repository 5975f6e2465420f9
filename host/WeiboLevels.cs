// The Weibo area: level 8 (the share confirmation panel), level 9 (attack a friend who passed you),
// the friends' ranking board panel that the ranking button opens, and the friend's death marker of a run.
using System.Collections.Generic;
using UnityEngine;

public static class WeiboLevels
{
	const string BoardPanel = "public/WeiboBoardPanel";

	static readonly List<string> levelNames = new List<string> { "Hulao Pass", "Chibi", "Water Fortress", "Nanman" };

	// Level 8, loaded additively over the end panel (or the shop): the text to post, edit, send, cancel.
	public static void Share()
	{
		GameObject root = Build.Obj("WeiboShare");
		root.AddComponent<UIRoot>();
		GameObject cam = Build.UICam("Camera", root.transform);
		weiboquerenPanel panel = root.AddComponent<weiboquerenPanel>();
		panel.weibo = cam.GetComponent<Camera>();
		panel.weiboPanel = root;
		panel.loading = Build.Sprite("Loading", cam.transform, "loading").gameObject;
		panel.loading.SetActive(false);
		ScoreEndWeiBoShare share = root.AddComponent<ScoreEndWeiBoShare>();
		share.lblShareText = Build.Label("ShareText", cam.transform);
		share.LevelNames = new List<string>(levelNames);
		share.shareTextFriendName1 = "@{name1}";
		share.shareTextFriendName2 = "@{name2}";
		share.shareTextTitleAddTypeOne = "I ";
		share.shareTextTitleAddTypeTwo = "I passed you! I ";
		share.shareTextTitleAddTypeThree = "challenge taken! I ran {distance} m at {sceneName}, beat {killNumber} soldiers and scored {scoreNumber}!";
		share.shareTextGameEnd = "ran {distance} m at {level}, beat {kill} soldiers and scored {score}!";
		share.shareTextFreeCoins = "I got free coins in Three Kingdoms Run. Come and run with me!";
		share.shareTextPrefix = "#ThreeKingdomsRun# ";
		share.shareTextSuffix = "Download: {url}";
		share.douhao = ", ";
		share.dunhao = " and ";
		share.kongge = " ";
		Button("Send", cam, root, "OnClickPassDetermine");
		Button("Edit", cam, root, "OnClickEditShareText");
		Button("Cancel", cam, root, "OnClickCancel");
	}

	// Level 9, loaded additively over the menu: four slots for friends ranked above the player, and close.
	public static void AttackFriend()
	{
		GameObject root = Build.Obj("AttackFriend");
		root.AddComponent<UIRoot>();
		GameObject cam = Build.UICam("Camera", root.transform);
		CreateAttackPanelScripte panel = root.AddComponent<CreateAttackPanelScripte>();
		CreateAttackFriendItem[] items = new CreateAttackFriendItem[4];
		for (int i = 0; i < 4; i++)
		{
			CreateAttackFriendItem item = Build.Add<CreateAttackFriendItem>("Item" + (i + 1), cam.transform);
			item.ItemIndex = i + 1;
			item.parent = root;
			item.playName = Build.Label("Name", item.transform);
			item.scene = Build.Label("Scene", item.transform);
			item.HighScore = Build.Label("Score", item.transform);
			item.MyTexture = Build.Add<UITexture>("Picture", item.transform);
			item.AttackButton = Button("Attack", item.gameObject, item.gameObject, "OnClickThisItemButton");
			item.SceneName = new List<string>(levelNames);
			item.errorName = "No rival";
			items[i] = item;
		}
		panel.itemListOne = items[0].gameObject;
		panel.itemListTwo = items[1].gameObject;
		panel.itemListThree = items[2].gameObject;
		panel.itemListFour = items[3].gameObject;
		Button("Close", cam, root, "OnClickClose");
	}

	public static void RegisterPrefabs()
	{
		Resources.Register(BoardPanel, BuildBoardPanel);
		Resources.Register("public/newDeadLine", BuildDeadLine);
	}

	// The ranking board: the player's name and picture, all players or friends, pages, refresh, close;
	// its rows are made from a row template.
	static Object BuildBoardPanel()
	{
		GameObject row = Build.Obj("WeiboRankItem");
		row.AddComponent<UIDragCamera>();
		WeiboRankItem item = row.AddComponent<WeiboRankItem>();
		item.highlightBg = Build.Sprite("Highlight", row.transform, "rank_me").gameObject;
		item.blank = Build.Sprite("Blank", row.transform, "rank_blank").gameObject;
		item.blank.SetActive(false);
		item.weiboPicture = Build.Add<UITexture>("Picture", row.transform);
		item.weiboID = Build.Label("Name", row.transform);
		item.weiboRank = Build.Label("Rank", row.transform);
		item.weiboScore = Build.Label("Score", row.transform);
		item.weiboScore1 = Build.Label("Distance", row.transform);
		item.weiboScore2 = Build.Label("Kills", row.transform);

		GameObject root = Build.Obj("WeiboBoardPanel");
		root.AddComponent<UIRoot>();
		GameObject cam = Build.UICam("Camera", root.transform);
		WeiboBoardPanelController board = root.AddComponent<WeiboBoardPanelController>();
		board.rankItemPrefab = row;
		board.weiboName = Build.Label("Name", cam.transform);
		board.weiboPicture = Build.Add<UITexture>("Picture", cam.transform);
		board.buttonShowAll = BoardButton("All", cam, root, "onClickShowAll");
		board.buttonShowFriend = BoardButton("Friends", cam, root, "onClickShowFriend");
		board.buttonPreviousPage = BoardButton("Previous", cam, root, "onClickPreviousPage");
		board.buttonNextPage = BoardButton("Next", cam, root, "onClickNextPage");
		Button("Refresh", cam, root, "onClickRefresh");
		Button("Close", cam, root, "onClickCloseButton");
		board.rankList = Build.Add<UIGrid>("List", cam.transform);
		board.rankList.arrangement = UIGrid.Arrangement.Vertical;
		board.rankList.cellHeight = 60f;
		GameObject drag = Build.Obj("ListCamera", root.transform);
		drag.AddComponent<Camera>();
		board.dragableCamera = drag.AddComponent<UIDraggableCamera>();
		return root;
	}

	static UIButton BoardButton(string name, GameObject cam, GameObject target, string function)
	{
		return Button(name, cam, target, function).AddComponent<UIButton>();
	}

	// A button with its name written on it.
	static GameObject Button(string name, GameObject parent, GameObject target, string function)
	{
		return Build.Button(name, parent.transform, target, function, name);
	}

	// A friend's death marker on the track: a post facing the camera with the friend's name.
	static Object BuildDeadLine()
	{
		GameObject root = Build.Obj("newDeadLine");
		createfriendsDeath marker = root.AddComponent<createfriendsDeath>();
		marker.DeathLine = Build.Obj("Line", root.transform);
		marker.tollsLabel = Build.Label("Name", marker.DeathLine.transform);
		return root;
	}
}
