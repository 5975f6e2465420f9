// Weibo through the host: the ranking board (login, pages, friends, own row, close), the end of a run (best kept,
// sent, friends beaten, Game Center), sharing (level 8) and the friends refresh that opens the attack panel (level 9).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class WeiboTests
{
	const string Rank = "tongji(Clone)/UI Root (2D)/Camera/Panel/RankButton";
	const string Board = "WeiboBoardPanel(Clone)/Camera/";
	const string End = "UI Root/isDidePanelCamera/isDidePanel/board/";
	const string Share = "WeiboShare/Camera/";
	/// <summary>
	/// The login id matches the "me" of every board built here, so a start with this setting is
	/// signed in as LiuBei.
	/// </summary>
	const string Login = "{\"weibo.login\":\"1001\"}";
	// From the main menu into a battle of Hulao Pass (level 2), left alone until the hero falls: the end panel.
	const string RunToTheEnd = "wait 4\nclick TempRunState/Camera/StartButton\nwait 1.5\nclick playGameCon(Clone)/casfoo/Camera/Panel/BattleButton\nwait 35";

	// A board.json: me (LiuBei, 1001) with my score (none if negative), friends F1002.. and other players
	// P2001.. with theirs, all at Hulao Pass (group 0).
	static string BoardJson(int me, int[] friends, int[] others)
	{
		List<string> users = new List<string> { "{\"weiboid\":1001,\"name\":\"LiuBei\"}" };
		List<string> scores = new List<string>();
		if (me >= 0)
		{
			// Distance is a tenth of the score and my kills are 10: a highscore of 900 gives
			// "extra":[90,10]. A negative score leaves no entry of mine at all.
			scores.Add("{\"weiboid\":1001,\"scoreGroup\":0,\"highscore\":" + me + ",\"extra\":[" + me / 10 + ",10]}");
		}
		List<string> ids = new List<string>();
		for (int i = 0; i < friends.Length + others.Length; i++)
		{
			bool friend = i < friends.Length;
			// Friends take ids from 1002 and other players from 2001, whatever their counts: two
			// friends and nine others give 1002-1003 and 2001-2009.
			int id = friend ? 1002 + i : 2001 + i - friends.Length;
			int score = friend ? friends[i] : others[i - friends.Length];
			users.Add("{\"weiboid\":" + id + ",\"name\":\"" + (friend ? "F" : "P") + id + "\"}");
			// Everyone else has 5 kills and the same score/10 distance, so 4500 means 450 m.
			scores.Add("{\"weiboid\":" + id + ",\"scoreGroup\":0,\"highscore\":" + score + ",\"extra\":[" + score / 10 + ",5]}");
			if (friend)
			{
				ids.Add(id.ToString());
			}
		}
		// Only friends are listed under "friends". The others appear in users and scores only.
		return "{\"me\":1001,\"clientId\":5001,\"friends\":[" + string.Join(",", ids) + "],\"users\":[" + string.Join(",", users) + "],\"scores\":[" + string.Join(",", scores) + "]}";
	}

	// A start on that board with these settings (the Weibo login among them), by a player who has already run the
	// newbie guide, as the Weibo build (not the carrier build that closes Weibo) on the iPhone, signed in to Game Center.
	static Play Start(string board, string settings, params string[] options)
	{
		string data = Play.NewData(board);
		if (settings != null)
		{
			// With null no settings.json is written, so the start is not signed in.
			File.WriteAllText(Path.Combine(data, "settings.json"), settings);
		}
		// The caller's options follow these, so a test can add flags such as --seed or --signal.
		List<string> all = new List<string> { "--weibo", "1", "--platform", "IPhonePlayer" };
		all.AddRange(options);
		return Play.GuideDone(data, all.ToArray());
	}

	static Play Start(string board, bool loggedIn, params string[] options)
	{
		return Start(board, loggedIn ? Login : null, options);
	}

	static string Settings(Play play)
	{
		return File.ReadAllText(Path.Combine(play.Data, "settings.json"));
	}

	// My entry on the board as "highscore distance kills", or null.
	static string MyScore(Play play)
	{
		foreach (JsonElement score in Saved(play, "scores"))
		{
			if (score.GetProperty("weiboid").GetInt64() == 1001)
			{
				JsonElement extra = score.GetProperty("extra");
				return score.GetProperty("highscore").GetInt32() + " " + extra[0].GetInt32() + " " + extra[1].GetInt32();
			}
		}
		return null;
	}

	static JsonElement.ArrayEnumerator Saved(Play play, string list)
	{
		// The file is read again on every call, so it shows what the host has written by then.
		return JsonDocument.Parse(File.ReadAllText(Path.Combine(play.Data, "board.json"))).RootElement.GetProperty(list).EnumerateArray();
	}

	// The board's rows as "rank name score", "*" before my own row, "-" for a blank row.
	static List<string> Rows(string shown)
	{
		List<string> rows = new List<string>();
		// Highlight comes before the other labels of its item. A row closes at Score, which then
		// clears the star so only that one row is marked.
		string mine = "", name = "", rank = "";
		foreach (string line in shown.Split('\n'))
		{
			Match m = Regex.Match(line, "WeiboRankItem\\(Clone\\)/(\\w+): (.*)");
			if (!m.Success)
			{
				continue;
			}
			string value = m.Groups[2].Value;
			switch (m.Groups[1].Value)
			{
				case "Highlight": mine = "*"; break;
				case "Blank": rows.Add("-"); break;
				case "Name": name = value; break;
				case "Rank": rank = value; break;
				case "Score":
					rows.Add(mine + rank + " " + name + " " + value);
					mine = "";
					break;
			}
		}
		return rows;
	}

	[Fact]
	public void RankingButtonLogsInAndShowsAllPlayersAndFriendsByPage()
	{
		int[] others = { 9000, 8000, 7000, 6000, 5000, 4000, 3000, 2000, 1000 };
		Play play = Start(BoardJson(900, new[] { 9500, 500 }, others), false);
		string shown = play.Do("wait 4\nclick TempRunState/Camera/StatisticsButton\nwait 2\nclick " + Rank + "\nwait 1\nshow");
		Assert.Contains(Board + "Name: LiuB..", shown);
		List<string> rows = Rows(shown);
		// With 12 players the first page holds ranks 1 to 10. F1002 (9500) leads, and the nine
		// others run from 9000 down to P2009 at 1000.
		Assert.Equal(10, rows.Count);
		Assert.Equal("1 F1002 9500", rows[0]);
		Assert.Equal("10 P2009 1000", rows[9]);

		rows = Rows(play.Do("click " + Board + "Next\nwait 1\nshow"));
		Assert.Equal(new[] { "*11 LiuB.. 900", "12 F1003 500", "-", "-", "-", "-", "-" }, rows);
		rows = Rows(play.Do("click " + Board + "Previous\nwait 1\nclick " + Board + "Refresh\nwait 1\nshow"));
		Assert.Equal("1 F1002 9500", rows[0]);

		rows = Rows(play.Do("click " + Board + "Friends\nwait 1\nshow"));
		// On the friends' board only F1002, me and F1003 count, so my rank becomes 2.
		Assert.Equal(new[] { "1 F1002 9500", "*2 LiuB.. 900", "3 F1003 500", "-", "-", "-", "-" }, rows);

		shown = play.Do("click " + Board + "Close\nwait 1\nshow");
		Assert.DoesNotContain("WeiboBoardPanel", shown);
		Assert.Contains("RankButton/Label: Ranking", shown);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void RankingButtonOfflineShowsTheLinkErrorAndNoBoard()
	{
		Play play = Start(BoardJson(900, new[] { 9500 }, new int[0]), false, "--signal", "0");
		string shown = play.Do("wait 4\nclick TempRunState/Camera/StatisticsButton\nwait 2\nclick " + Rank + "\nwait 1\nshow");
		Assert.Contains("LineErorr(Clone)", shown);
		Assert.DoesNotContain("WeiboBoardPanel", shown);
		Assert.Empty(Engine.Exceptions);
	}

	// The friends' names offered on the attack panel (level 9), in slot order.
	static List<string> Offered(string shown)
	{
		List<string> names = new List<string>();
		foreach (Match m in Regex.Matches(shown, "AttackFriend/Camera/Item\\d/Name: (.*)"))
		{
			names.Add(m.Groups[1].Value);
		}
		return names;
	}

	[Fact]
	public void FriendsRefreshOffersOnlyFriendsRankedAboveOrGoesOnToTheMaps()
	{
		// At 5000, only F1002 (9000) and F1003 (7000) are friends above me. P2001 (8000) is above
		// but not a friend, and the other two slots stay empty.
		Play play = Start(BoardJson(5000, new[] { 9000, 7000, 3000, 1000 }, new[] { 8000 }), true);
		List<string> offered = Offered(play.Do("wait 4\nclick TempRunState/Camera/StartButton\nwait 2\nshow"));
		// Sorting makes the check independent of the slot each friend lands in.
		offered.Sort();
		Assert.Equal(new[] { "F1002", "F1003", "No rival", "No rival" }, offered);
		string shown = play.Do("click AttackFriend/Camera/Close\nwait 1\nshow");
		Assert.DoesNotContain("AttackFriend", shown);
		Assert.Contains("casfoo/Camera/Panel/BattleButton", shown);

		// First of my friends: no attack panel; the challenge button asks anyway and finds no rival.
		play = Start(BoardJson(9900, new[] { 9000, 7000 }, new[] { 9999 }), true);
		shown = play.Do("wait 4\nclick TempRunState/Camera/StartButton\nwait 2\nshow");
		Assert.DoesNotContain("AttackFriend", shown);
		Assert.Contains("casfoo/Camera/Panel/BattleButton", shown);
		offered = Offered(play.Do("click playGameCon(Clone)/casfoo/Camera/Panel/AttackButton\nwait 2\nshow"));
		Assert.Equal(new[] { "No rival", "No rival", "No rival", "No rival" }, offered);

		// Not signed in: the challenge button asks first; back closes the prompt, its sign-in button opens the panel.
		const string Ask = "click playGameCon(Clone)/casfoo/Camera/Panel/AttackButton\nwait 1\n";
		play = Start(BoardJson(5000, new[] { 9000, 7000 }, new int[0]), false);
		Assert.Contains("PromptCamera/WeiboPrompt: Sign in to Weibo", play.Do("wait 4\nclick TempRunState/Camera/StartButton\nwait 2\n" + Ask + "show"));
		Assert.DoesNotContain("WeiboPrompt", play.Do("back\nwait 0.5\nshow"));
		offered = Offered(play.Do(Ask + "click playGameCon(Clone)/casfoo/PromptCamera/WeiboPrompt/SignInButton\nwait 2\nshow"));
		Assert.Equal(new[] { "F1002", "F1003", "No rival", "No rival" }, offered);
		Assert.Empty(Engine.Exceptions);
	}

	static csTempleRun Run
	{
		get { return GameObject.Find("prefab_TempleRun").GetComponent<csTempleRun>(); }
	}

	[Fact]
	public void FriendsAboveOpenTheAttackPanelAndChoosingOneStartsARunAgainstThem()
	{
		// 22 friends above me: my page of the friends' board is 3, so the refresh also asks pages 1 and 2.
		int[] friends = new int[22];
		for (int i = 0; i < friends.Length; i++)
		{
			// Scores run from 3000 down to 3000 - 90 * 21 = 1110, all above my 1000, which puts me
			// 23rd among friends.
			friends[i] = 3000 - 90 * i;
		}
		Play play = Start(BoardJson(1000, friends, new int[0]), true, "--seed", "1");
		string shown = play.Do("wait 4\nclick TempRunState/Camera/StartButton\nwait 2\nshow");
		List<string> offered = Offered(shown);
		Assert.Equal(4, offered.Count);
		Assert.DoesNotContain("No rival", offered);

		play.Do("click AttackFriend/Camera/Item1/Attack\nwait 5");
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(Run);
		Assert.True(TempRunInfo.isChallengeFriend);
		// Item1 is the first slot, which Offered lists first.
		Assert.Equal(offered[0], TempRunInfo.AttackFriendInfo.name);
		Assert.Equal(Play.Label(shown, "AttackFriend/Camera/Item1/Score"), TempRunInfo.AttackFriendInfo.highscore.ToString());
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AFriendsMarkerStandsOnTheTrackAheadWhereHeFell()
	{
		// F1002 fell at 450 m, F1003 at 900 m (their distances are a tenth of their scores).
		Play play = Start(BoardJson(9900, new[] { 4500, 9000 }, new int[0]), true, "--seed", "1");
		play.Do("wait 4\nclick TempRunState/Camera/StartButton\nwait 1.5\nclick playGameCon(Clone)/casfoo/Camera/Panel/BattleButton\nwait 5");
		// Markers wait for 300 m of running: the run is set 300 m on, F1002's fall is then 150 m ahead.
		Run.m_distanceRun = 300f;
		// The private field is set to the same 300 through reflection, since the test cannot reach
		// it otherwise.
		typeof(csTempleRun).GetField("saveDistShowFriend", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(Run, 300f);
		string shown = play.Do("wait 2\nshow");
		Assert.Contains("newDeadLine(Clone)/Line/Name: F1002", shown);
		Assert.DoesNotContain("Name: F1003", shown);
		Transform marker = null;
		foreach (GameObject go in Engine.AllObjects)
		{
			createfriendsDeath death = go.GetComponent<createfriendsDeath>();
			// The last marker labelled F1002 is kept. If none exists, marker stays null and
			// reading its position fails the test.
			marker = death != null && death.tollsLabel.text == "F1002" ? go.transform : marker;
		}
		// This is the offset along the player's facing, so a positive value means the marker is
		// ahead. 150 m lies within 1 to 300.
		float ahead = Vector3.Dot(marker.position - Run.m_player.transform.position, Run.m_player.transform.forward);
		Assert.InRange(ahead, 1f, 300f);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void EndOfRunKeepsTheBestSendsItShowsFriendsBeatenAndReportsToGameCenter()
	{
		// There is no saved score of mine, so any score of this run is a new best and is sent.
		Play play = Start(BoardJson(-1, new[] { 5200, 3100, 1000 }, new[] { 2000 }), true, "--seed", "1");
		string shown = play.Do(RunToTheEnd + "\nshow");
		string score = Play.Label(shown, End + "ScoringLabel"), dist = Play.Label(shown, End + "KimiLabel"), kills = Play.Label(shown, End + "KillerLabel");
		Assert.True(int.Parse(score) > 1000);
		Assert.Contains("\"ahighscore_1\": \"" + score + "\"", Settings(play));
		Assert.Contains("\"ahighdist_1\": \"" + dist + "\"", Settings(play));
		// The flag is absent once the score has been sent. It stays "1" while the score is still
		// waiting to be sent.
		Assert.DoesNotContain("ascorechanged_1", Settings(play));
		Assert.Equal(score + " " + dist + " " + kills, MyScore(play));
		// Friends beaten (not the one above, not the player who isn't a friend), best first.
		Assert.Equal("F1003", Play.Label(shown, End + "ScoreEnd/friend0"));
		Assert.Equal("F1004", Play.Label(shown, End + "ScoreEnd/friend1"));
		Assert.DoesNotContain("ScoreEnd/friend2", shown);
		Assert.DoesNotContain("noFriends", shown);
		Assert.Contains(new KeyValuePair<string, long>("lb.com.prinoto.sanguo.highscorehulao", long.Parse(score)), Social.ReportedScores);
		// On a later start, the board ranks the score sent.
		shown = play.Restart("--weibo", "1").Do("wait 4\nclick TempRunState/Camera/StatisticsButton\nwait 2\nclick " + Rank + "\nwait 1\nshow");
		// Among all players, rank 2 puts the score below F1002 (5200) and above everyone else.
		Assert.Contains("*2 LiuB.. " + score, Rows(shown));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ALowerScoreKeepsTheSavedBestWhichTheBindButtonSendsOnceSignedIn()
	{
		// A saved best of 5000 with 50 kills, and no Weibo login in these settings.
		string saved = "{\"ahighscore_1\":\"5000\",\"ahighdist_1\":\"100\",\"ahighkill_1\":\"50\"}";
		Play play = Start(BoardJson(-1, new[] { 9000 }, new int[0]), saved, "--seed", "1");
		string shown = play.Do(RunToTheEnd + "\nshow");
		string dist = Play.Label(shown, End + "KimiLabel");
		Assert.Contains(End + "ScoreEnd/nobind: [bindWeibo]", shown);
		Assert.Contains("\"ahighscore_1\": \"5000\"", Settings(play));
		Assert.Contains("\"ahighdist_1\": \"" + dist + "\"", Settings(play));
		// Not signed in, so the kept best is marked unsent and nothing goes to Game Center or the
		// board.
		Assert.Contains("\"ascorechanged_1\": \"1\"", Settings(play));
		Assert.Empty(Social.ReportedScores);
		Assert.Null(MyScore(play));

		shown = play.Do("click " + End + "ScoreEnd/nobind\nwait 1\nshow");
		Assert.DoesNotContain("bindWeibo", shown);
		// The bind sends the saved best, score 5000 and 50 kills, together with the distance now
		// saved.
		Assert.Equal("5000 " + dist + " 50", MyScore(play));
		// With the only friend at 9000, the score beats no one.
		Assert.Contains(End + "ScoreEnd/Notfriends: [noFriends]", shown);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ShareFillsTheTemplateWithTheRunPostsItAndIsNotOfferedTwice()
	{
		Play play = Start(BoardJson(-1, new[] { 5200, 3100, 1000 }, new int[0]), true, "--seed", "1");
		string shown = play.Do(RunToTheEnd + "\nshow");
		string text = "@F1003 and @F1004, I passed you! I ran " + Play.Label(shown, End + "KimiLabel") + " m at Hulao Pass, beat " + Play.Label(shown, End + "KillerLabel") + " soldiers and scored " + Play.Label(shown, End + "ScoringLabel") + "!";
		// Longer than 84 characters: 82 are shown, the post has them all.
		shown = play.Do("click " + End + "share\nwait 1\nshow");
		// The limit is 84: anything longer is shown as its first 82 characters plus "..".
		Assert.Equal(text.Substring(0, 82) + "..", Play.Label(shown, Share + "ShareText"));
		Assert.DoesNotContain(End + "share", shown);

		// Edited: 85 characters are cut, 84 are not; edited back to the template's text, which is posted whole.
		string words = new string('x', 84);
		// 84 x's and a y make 85 characters, which is over the limit, so they are cut like the
		// template.
		Assert.Equal(new string('x', 82) + "..", Play.Label(play.Do("type " + words + "y\nclick " + Share + "Edit\nwait 0.1\nshow"), Share + "ShareText"));
		Assert.Equal(words, Play.Label(play.Do("type " + words + "\nclick " + Share + "Edit\nwait 0.1\nshow"), Share + "ShareText"));
		play.Do("type " + text + "\nclick " + Share + "Edit\nwait 0.1");

		shown = play.Do("click " + Share + "Send\nwait 1\nshow");
		Assert.DoesNotContain("WeiboShare", shown);
		JsonElement.ArrayEnumerator posts = Saved(play, "posts");
		Assert.True(posts.MoveNext());
		// The post adds the hashtag in front and the download link behind. The link carries the
		// board's clientId 5001 and my weiboid 1001.
		Assert.Equal("#ThreeKingdomsRun# " + text + " Download:  http://downloads.example/download/getapk.do?appid=2&cid=5001&weiboid=1001", posts.Current.GetProperty("text").GetString());
		Assert.False(posts.MoveNext());

		shown = play.Do("click " + End + "share\nwait 1\nshow");
		Assert.DoesNotContain("WeiboShare", shown);
		// A second share of the same score is refused with this message instead of opening the
		// share panel.
		Assert.Contains("LineErorr(Clone)/Camera/Group/Text: This score was shared already.", shown);
		shown = play.Do("click LineErorr(Clone)/Camera/Group/OkButton\nwait 1\nshow");
		Assert.Contains(End + "again/Label: Again", shown);
		Assert.Empty(Engine.Exceptions);
	}
}
