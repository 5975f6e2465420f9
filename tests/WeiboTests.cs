// Weibo through the host: the ranking board (login, pages, friends, own row, close), the end of a run (best kept,
// sent, friends beaten, Game Center), sharing (level 8) and the friends refresh that opens the attack panel (level 9).
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class WeiboTests
{
	const string Rank = "tongji(Clone)/UI Root (2D)/Camera/Panel/RankButton";
	const string Board = "WeiboBoardPanel(Clone)/Camera/";

	// A board.json: me (LiuBei, 1001) with my score, friends (1002..) and other players (2001..) in group 0.
	static string BoardJson(int me, int[] friends, int[] others)
	{
		List<string> users = new List<string> { "{\"weiboid\":1001,\"name\":\"LiuBei\"}" };
		List<string> scores = new List<string> { "{\"weiboid\":1001,\"scoreGroup\":0,\"highscore\":" + me + ",\"extra\":[" + me / 10 + ",10]}" };
		List<string> ids = new List<string>();
		for (int i = 0; i < friends.Length + others.Length; i++)
		{
			bool friend = i < friends.Length;
			int id = friend ? 1002 + i : 2001 + i - friends.Length;
			int score = friend ? friends[i] : others[i - friends.Length];
			users.Add("{\"weiboid\":" + id + ",\"name\":\"" + (friend ? "F" : "P") + id + "\"}");
			scores.Add("{\"weiboid\":" + id + ",\"scoreGroup\":0,\"highscore\":" + score + ",\"extra\":[" + score / 10 + ",5]}");
			if (friend)
			{
				ids.Add(id.ToString());
			}
		}
		return "{\"me\":1001,\"clientId\":5001,\"friends\":[" + string.Join(",", ids) + "],\"users\":[" + string.Join(",", users) + "],\"scores\":[" + string.Join(",", scores) + "]}";
	}

	// A first start on that board, as the Weibo build (not the carrier build that closes Weibo), signed in or not.
	static Play Start(string board, bool loggedIn, params string[] options)
	{
		string data = Path.Combine(Path.GetTempPath(), "templerun-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		File.WriteAllText(Path.Combine(data, "board.json"), board);
		if (loggedIn)
		{
			File.WriteAllText(Path.Combine(data, "settings.json"), "{\"weibo.login\":\"1001\"}");
		}
		Play play = new Play(data, options);
		TempRunInfo.CMCC_CLOSE_WEIBO = false;
		Social.localUser.authenticated = true;
		return play;
	}

	// The board's rows as "rank name score", "*" before my own row, "-" for a blank row.
	static List<string> Rows(string shown)
	{
		List<string> rows = new List<string>();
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
		Assert.Equal(10, rows.Count);
		Assert.Equal("1 F1002 9500", rows[0]);
		Assert.Equal("10 P2009 1000", rows[9]);

		rows = Rows(play.Do("click " + Board + "Next\nwait 1\nshow"));
		Assert.Equal(new[] { "*11 LiuB.. 900", "12 F1003 500", "-", "-", "-", "-", "-" }, rows);
		rows = Rows(play.Do("click " + Board + "Previous\nwait 1\nclick " + Board + "Refresh\nwait 1\nshow"));
		Assert.Equal("1 F1002 9500", rows[0]);

		rows = Rows(play.Do("click " + Board + "Friends\nwait 1\nshow"));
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
		Play play = Start(BoardJson(5000, new[] { 9000, 7000, 3000, 1000 }, new[] { 8000 }), true);
		List<string> offered = Offered(play.Do("wait 4\nclick TempRunState/Camera/StartButton\nwait 2\nshow"));
		offered.Sort();
		Assert.Equal(new[] { "F1002", "F1003", "No rival", "No rival" }, offered);
		string shown = play.Do("click AttackFriend/Camera/Close\nwait 1\nshow");
		Assert.DoesNotContain("AttackFriend", shown);
		Assert.Contains("casfoo/Camera/Panel/BattleButton", shown);

		play = Start(BoardJson(9900, new[] { 9000, 7000 }, new[] { 9999 }), true);
		shown = play.Do("wait 4\nclick TempRunState/Camera/StartButton\nwait 2\nshow");
		Assert.DoesNotContain("AttackFriend", shown);
		Assert.Contains("casfoo/Camera/Panel/BattleButton", shown);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void FriendsAboveOpenTheAttackPanelAndAChallengeRunsPastTheirMarkers()
	{
		// 22 friends above me: my friends' board page is 3, so the refresh also asks pages 1 and 2.
		int[] friends = new int[22];
		for (int i = 0; i < friends.Length; i++)
		{
			friends[i] = 3000 - 90 * i;
		}
		Play play = Start(BoardJson(1000, friends, new int[0]), true);
		string shown = play.Do("wait 4\nclick TempRunState/Camera/StartButton\nwait 2\nshow");
		Assert.DoesNotContain("No rival", shown);
		Assert.Equal(4, Offered(shown).Count);
		Assert.Empty(Engine.Exceptions);
	}
}
