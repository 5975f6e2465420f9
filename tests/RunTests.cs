// The run through the host's commands, started from the main menu (a run, the newbie guide, the boss, achievements, the trial), then the
// rules it rests on: the distance percentages, the turn window, blood and death, the books' double score and
// the level slots the scores are saved in. Seeds make the roads repeatable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RunTests
{
	const string Menu = "TempRunState/Camera/";
	const string Map = "playGameCon(Clone)/casfoo/";
	const string Pause = "UI Root/PausePanelCamera/PausePanel/";
	const string End = "UI Root/isDidePanelCamera/isDidePanel/board/";
	// From the main menu into the battle of the map shown (Hulao Pass, level 2, whose first run on a first start
	// is the newbie guide), or of the next one (Chibi, level 1, once bought).
	const string Battle = "wait 4\nclick " + Menu + "StartButton\nwait 1.5\nclick " + Map + "Camera/Panel/BattleButton\nwait 1";
	const string NextBattle = "wait 4\nclick " + Menu + "StartButton\nwait 1.5\nclick " + Map + "ArrowCamera/Right\nwait 1\nclick " + Map + "Camera/Panel/BattleButton\nwait 1";

	/// <summary>
	/// Looked up on every use, since a restart or retry may build another run object.
	/// </summary>
	static csTempleRun Run
	{
		get { return GameObject.Find("prefab_TempleRun").GetComponent<csTempleRun>(); }
	}

	// How far the hero is along his way north (z), or west (-x) after a left turn.
	static float Along(Vector3 way)
	{
		return Vector3.Dot(Run.m_player.transform.position, way);
	}

	// Frames until the hero has come that far.
	static void RunTo(Play play, Vector3 way, float along)
	{
		while (Along(way) < along)
		{
			play.Do("wait 0.02");
		}
	}

	static object Field(object o, string name)
	{
		// A wrong field name makes GetField give null, and so a NullReferenceException.
		return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}

	static void SetField(object o, string name, object value)
	{
		o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
	}

	// A private method of the run.
	static MethodInfo Method(string name)
	{
		return typeof(csTempleRun).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
	}

	static float Blood()
	{
		return (float)Field(Field(Run, "playerBlaod"), "bloodVolume");
	}

	// The money digits of the end panel (or another), shown right to left.
	static string Money(string shown, string panel = End)
	{
		string money = "";
		foreach (Match m in Regex.Matches(shown, Regex.Escape(panel) + @"RunNum\d: \[c(\d)\]"))
		{
			money = m.Groups[1].Value + money;
		}
		return money;
	}

	static ScoringSave Saved()
	{
		return SXMLTool.XmlToObject<RoleConfig>("ScoringSave.xml").Scoring;
	}

	// A later start on data where Chibi was bought in the shop: the activation, then the level, each paid by the
	// test's own billing call.
	static Play ChibiBought()
	{
		const string Chibi = "click ShopPanel/ShopCamera/Window/Items/ShopItemExp/AndriodShopItem(Clone)/Chibi\nwait 0.1";
		// Network type 0 bills directly; the first paid click buys the activation, the second the
		// level.
		Play play = new Play(null, "--network-type", "0");
		play.Do("wait 4\nclick " + Menu + "ShopButton\nwait 1");
		PluginInterface.PayNextFee = true;
		play.Do(Chibi);
		PluginInterface.PayNextFee = true;
		play.Do(Chibi);
		return play.Restart("--seed", "1");
	}

	static string Sd(Play play, string name)
	{
		string file = Path.Combine(play.Data, "sdcard", name);
		return File.Exists(file) ? File.ReadAllText(file) : null;
	}

	[Fact]
	public void ARunCountsDownThenTurnsJumpsKillsAndEndsOnItsPanelWithTheScoreSaved()
	{
		Play play = Play.GuideDone(null, "--seed", "6");
		// The countdown is on screen and control is held until it ends, 4.5 s later.
		Assert.Contains("DigitalPanel/stateTime/count: [321start]", play.Do(Battle + "\nshow"));
		Assert.True(Run.isPlayGameControl);
		play.Do("wait 4.5");
		Assert.False(Run.isPlayGameControl);
		Assert.DoesNotContain("321start", play.Do("show"));

		// The road of seed 6: soldiers in cell 8, a log to jump in cell 9, a left turn in cell 10 (z 180), soldiers
		// beyond it.
		RunTo(play, Vector3.forward, 157f);
		play.Do("swipe up");
		RunTo(play, Vector3.forward, 174f);
		play.Do("key LeftArrow\nwait 3");
		// 204 is full blood, so neither the soldiers nor the log hit him.
		Assert.Equal(204f, Blood());
		Assert.True(Run.m_player.transform.forward.x < -0.99f);
		Assert.True(Run.m_coinsCollected > 0);
		// Cells are made ahead and removed behind: a handful, all beyond the turn.
		int[] cells = Array.ConvertAll(Run.GetComponentsInChildren<InvincibleCellScript>(), c => int.Parse(c.name));
		Assert.InRange(cells.Length, 3, 6);
		Assert.True(Array.TrueForAll(cells, c => c >= 10));

		// Left alone the hero misses the next turn; the end panel shows the run, which is saved.
		string shown = play.Do("wait 20\nshow");
		ScoringSave saved = Saved();
		Assert.Equal(((int)Run.m_coinsCollected).ToString(), Play.Label(shown, End + "KillerLabel"));
		Assert.Equal(saved.onemass.MaxKillerNumber, Play.Label(shown, End + "KillerLabel"));
		Assert.Equal(saved.onemass.MaxKimiNumber, Play.Label(shown, End + "KimiLabel"));
		Assert.Equal(saved.onemass.MaxScoring, Play.Label(shown, End + "ScoringLabel"));
		// The money is the score × 0.002, rounded: a score of 5200 gives 10.4, so 10.
		Assert.Equal(Math.Round(int.Parse(saved.onemass.MaxScoring) * 0.002).ToString(), Money(shown));
		Assert.Equal(saved.GoldMass, Money(shown));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PauseFreezesTheRunResumeCountsDownRetryStartsAgainAndHomeLeaves()
	{
		Play play = Play.GuideDone(null, "--seed", "2");
		play.Do(Battle + "\nwait 4.5");
		Assert.Contains("not shown: " + End + "again", play.Do("click " + End + "again"));
		// The pause panel's gold rounds the score x 0.002 (11.358) on its first decimal, as the end panel does.
		Run.m_playerDist = 5679f;
		string paused = play.Do("click passButton\nwait 1\nshow");
		Assert.Contains(Pause + "board/resume/Label: Resume", paused);
		Assert.Equal("11", Money(paused, Pause + "board/"));
		// With the time scale at 0 the hero does not move during the wait.
		Assert.Equal(0f, Time.timeScale);
		float at = Along(Vector3.forward);
		play.Do("wait 1");
		Assert.Equal(at, Along(Vector3.forward));
		// Resume brings the countdown back before control returns.
		Assert.Contains("321start", play.Do("click " + Pause + "board/resume\nshow"));
		Assert.Equal(1f, Time.timeScale);
		play.Do("wait 4.5");
		Assert.True(Along(Vector3.forward) > at + 5f);

		// Seed 2's road: a left turn in cell 7 (z 126), a bar to slide under in cell 9 (x -36), another left turn.
		RunTo(play, Vector3.forward, 121f);
		play.Do("swipe left");
		RunTo(play, Vector3.left, 30f);
		play.Do("key DownArrow\nwait 1");
		// Past x -36 at full blood, so he slid under the bar.
		Assert.True(Along(Vector3.left) > 37f);
		Assert.Equal(204f, Blood());

		// The next turn missed, the end panel shows the run; from it, a retry starts a new road.
		Assert.NotEqual("", Play.Label(play.Do("wait 10\nshow"), End + "KimiLabel"));
		play.Do("click " + End + "again\nwait 3");
		Assert.NotNull(Run.m_player);
		// A retry puts the hero back near the start of a new road.
		Assert.InRange(Along(Vector3.forward), 1f, 30f);
		Assert.Equal(0, (int)Run.m_coinsCollected);

		// Home, asked first.
		play.Do("wait 5\nclick passButton\nwait 1\nclick " + Pause + "board/home");
		Assert.Contains(Pause + "passConfirm/text: Leave the battle?", play.Do("show"));
		Assert.Contains(Menu + "StartButton/Label: Start", play.Do("click " + Pause + "passConfirm/ok\nwait 2\nshow"));
		Assert.Null(GameObject.Find("prefab_TempleRun"));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void OnAFirstStartTheFirstBattleRunsTheNewbieGuideAndItsEndIsSaved()
	{
		Play play = new Play(null, "--seed", "1");
		play.Do(Battle);
		Assert.Equal(2, Run.ScenesId);
		Assert.True(Run.isNewBieGuide);
		// Left alone the hero falls at the guide's turns and gap, and the guide sets him back on his way.
		play.Do("wait 85");
		Assert.False(Run.isNewBieGuide);
		Assert.Equal("1", TempRunInfo.playerName.NewbieGuide);
		Assert.Contains("<NewbieGuide>1</NewbieGuide>", File.ReadAllText(Path.Combine(play.Data, "PlayerName.xml")));
		// A later run of Hulao Pass has no guide.
		play = play.Restart("--seed", "1");
		play.Do(Battle);
		Assert.Equal(2, Run.ScenesId);
		Assert.False(Run.isNewBieGuide);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void FarEnoughTheBossComesThrownPropsBeatHimAndTheWinUnlocksTheNextLevelWithAnAchievement()
	{
		// Chibi (bought) and its boss, Cao Cao.
		Play play = ChibiBought();
		play.Do(NextBattle + "\nwait 4");
		// The road to the boss (2400 m) is long: the run is set 2290 m on.
		Run.m_distanceRun = 2290f;
		bool met = false, shown = false;
		// At most 40 × 30 = 1200 frames of 0.02 s, that is 24 s.
		for (int frame = 0; frame < 40 * 30 && !Run.isBossKiller && Run.m_player != null; frame++)
		{
			met |= Run.m_Boss != null;
			// The hero jumps the boss's attacks.
			foreach (string attack in new[] { "caocaoSmill(Clone)", "caocaoBig(Clone)" })
			{
				GameObject a = GameObject.Find(attack);
				float ahead = a == null ? 0f : Vector3.Dot(a.transform.position - Run.m_player.transform.position, Run.m_player.transform.forward);
				// Jumps only when an attack is 1.5 to 7 units ahead along the way he runs.
				if (ahead > 1.5f && ahead < 7f)
				{
					play.Do("key UpArrow");
				}
			}
			play.Do("wait 0.02");
		}
		Assert.True(met);
		Assert.True(Run.isBossKiller);
		for (int i = 0; i < 20 && !shown; i++)
		{
			shown = play.Do("wait 0.25\nshow").Contains("ExpBrandPanel/expName: Chibi boss");
		}
		Assert.True(shown);
		Assert.True(Run.m_playerDist > 60000f);
		Assert.Equal("1", TempRunInfo.playerName.CheckpointThree);
		Assert.Equal("1", Sd(play, "sg_unlock_Three"));
		Assert.Matches("<expId>5</expId>\\s*<isReach>1</isReach>", File.ReadAllText(Path.Combine(play.Data, "Exploits.xml")));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void EachTrialRunIsCountedAndAfterThreeTheGameAsksForActivation()
	{
		Play play = Play.GuideDone(null, "--seed", "1");
		play.Do(Battle + "\nwait 20");
		Assert.Equal("1", Sd(play, "sg_demo_time"));
		play.Do("click " + End + "again\nwait 25");
		Assert.Equal("2", Sd(play, "sg_demo_time"));
		play.Do("click " + End + "again\nwait 25");
		Assert.Equal("3", Sd(play, "sg_demo_time"));
		Assert.Equal("1", Sd(play, "sg_game_demo"));
		// Trying again now asks for activation instead, and the run stays over.
		Assert.Contains("UpdateVersion(Clone)/Camera/Text: Activate the full game?", play.Do("click " + End + "again\nwait 1\nshow"));
		Assert.True(Run.m_player == null);
		Assert.False(TempRunInfo.isGameActivate);
		Assert.Contains("Activate the full game?", play.Do("click " + End + "menu\nwait 2\n" + Battle + "\nshow"));
		Assert.Null(GameObject.Find("prefab_TempleRun"));
		Assert.Empty(Engine.Exceptions);
	}

	// ---- the rules the run rests on ----

	[Fact]
	public void TheRoadAndTheSpeedFollowTheDistancePercentages()
	{
		Play play = Play.GuideDone(null, "--seed", "1");
		play.Do(Battle);
		csTempleRun run = Run;
		// Past 500 m the hero speeds up from 13.5 to 15 over seven seconds.
		Assert.Equal(13.5f, run.m_playerRunSpeed);
		run.m_distanceRun = 520f;
		play.Do("wait 1");
		Assert.InRange(run.m_playerRunSpeed, 13.6f, 14.9f);
		play.Do("wait 6.5");
		Assert.Equal(15f, run.m_playerRunSpeed);

		MethodInfo percent = Method("GetPercent");
		MethodInfo flag = Method("CheckFlagByPercent");
		object corners = Field(run, "m_percentCorner"), jumps = Field(run, "m_percentZhangAi");
		// "0,20;500,25;2000,27;3000,30": each distance takes the last step it has reached.
		float[] distances = { 0f, 499f, 500f, 1999f, 2000f, 2999f, 3000f, 99999f };
		float[] expected = { 20f, 20f, 25f, 25f, 27f, 27f, 30f, 30f };
		for (int i = 0; i < distances.Length; i++)
		{
			run.m_distanceRun = distances[i];
			Assert.Equal(expected[i], (float)percent.Invoke(run, new[] { corners }));
		}
		run.m_distanceRun = 2500f;
		Assert.Equal(77f, (float)percent.Invoke(run, new[] { jumps }));
		// The double obstacles' steps: 15000 m stands between 10000 and 20000.
		run.m_distanceRun = 16000f;
		Assert.Equal(60f, (float)percent.Invoke(run, new[] { Field(run, "m_percentShuangZhangAi") }));
		// The flag's outcome is random, so it is tried 50 times: 100 always passes and -1 never
		// does.
		for (int i = 0; i < 50; i++)
		{
			Assert.True((bool)flag.Invoke(run, new object[] { 100f }));
			Assert.False((bool)flag.Invoke(run, new object[] { -1f }));
		}
	}

	[Fact]
	public void OnAPhoneWithACommaForDecimalsTheSettingsSpeedsPauseAndScoresKeepTheirNumbers()
	{
		// The de-DE locale writes decimals with a comma, so anything read or written through it
		// would change these numbers.
		Play play = Play.GuideDone(null, "--seed", "1", "--locale", "de-DE");
		play.Do(Battle);
		Assert.Equal(0.7f, TempRunInfo.Sensitivity);
		MethodInfo percent = Method("GetPercent");
		Run.m_distanceRun = 2500f;
		Assert.Equal(16.5f, (float)percent.Invoke(Run, new[] { Field(Run, "m_percentSpeed") }));
		Run.m_distanceRun = 0f;
		// The pause panel's gold: 5679 x 0.002 rounds to 11; a score near nothing gives 0, not 1E-05.
		play.Do("wait 4.5");
		Run.m_playerDist = 5679.3f;
		Assert.Equal("11", Money(play.Do("click passButton\nwait 1\nshow"), Pause + "board/"));
		Assert.Matches("^[0-9]+$", Play.Label(play.Do("show"), Pause + "board/ScoringLabel"));
		play.Do("click " + Pause + "board/resume\nwait 4.5");
		// 0.005 × 0.002 = 1E-05, which must be shown as 0.
		Run.m_playerDist = 0.005f;
		Assert.Equal("0", Money(play.Do("click passButton\nwait 1\nshow"), Pause + "board/"));
		// The run's end saves whole numbers.
		play.Do("click " + Pause + "board/resume\nwait 4.5");
		Run.m_playerDist = 5679.3f;
		play.Do("wait 25");
		ScoringSave saved = Saved();
		Assert.Matches("^[1-9][0-9]+$", saved.onemass.MaxScoring);
		Assert.Equal(Math.Round(int.Parse(saved.onemass.MaxScoring) * 0.002).ToString(), saved.GoldMass);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ATurnIsTakenOnlyInItsWindowOnTheTurningCell()
	{
		// Seed 6's left turn lies at z 180: the turn is taken from 177 up to 182, and only once the hero is on it.
		foreach (float press in new[] { 168f, 178.5f, 183f })
		{
			Play play = Play.GuideDone(null, "--seed", "6");
			play.Do(Battle + "\nwait 4.5");
			RunTo(play, Vector3.forward, 157f);
			// Except for the early press at 168, the hero jumps the log at 157.
			if (press != 168f)
			{
				play.Do("key UpArrow");
			}
			RunTo(play, Vector3.forward, press);
			// The log not jumped costs blood.
			Assert.Equal(press == 168f ? 204f - 71.4f : 204f, Blood(), 3);
			play.Do("key LeftArrow\nwait 3");
			// Only 178.5 lies in the 177 to 182 window, so only that press survives.
			Assert.Equal(press == 178.5f, Run.m_player != null && !Run.isDead);
		}
		// Pressed on the turn before its window opens, the turn waits for it.
		Play early = Play.GuideDone(null, "--seed", "6");
		early.Do(Battle + "\nwait 4.5");
		RunTo(early, Vector3.forward, 157f);
		early.Do("key UpArrow");
		RunTo(early, Vector3.forward, 173f);
		early.Do("key LeftArrow\nwait 3");
		Assert.True(Run.m_player.transform.forward.x < -0.99f);
		Assert.False(Run.isDead);
	}

	[Fact]
	public void HitsCostBloodTheBlinkAfterOneSparesTheNextAndNoBloodLeftEndsTheRun()
	{
		Play play = Play.GuideDone(null, "--seed", "1");
		play.Do(Battle + "\nwait 4.5");
		csTempleRun run = Run;
		run.isJumpOverDead(0, false);
		Assert.Equal(204f - 71.4f, Blood(), 3);
		// A second hit during the blink costs nothing.
		run.isJumpOverDead(0, false);
		Assert.Equal(204f - 71.4f, Blood(), 3);
		// The blink is over after 2.1 s.
		play.Do("wait 2.1");
		run.isDuckOverDead(0, true);
		// A duck hit costs 102, which leaves 30.6.
		Assert.Equal(204f - 71.4f - 102f, Blood(), 3);
		Assert.False(run.isDead);
		Assert.Equal("", Play.Label(play.Do("show"), End + "KimiLabel"));
		play.Do("wait 2.1");
		// 30.6 is less than the 71.4 this hit costs, so the run ends.
		run.isJumpOverDead(0, false);
		Assert.True(run.isDead);
		string shown = play.Do("wait 1\nshow");
		Assert.NotEqual("", Play.Label(shown, End + "KimiLabel"));
		Assert.True(run.m_player == null);
		// In the newbie guide nothing costs blood.
		play = new Play(null, "--seed", "1");
		play.Do(Battle + "\nwait 4.5");
		Run.isJumpOverDead(0, false);
		Run.isDuckOverDead(0, true);
		Assert.Equal(204f, Blood());
		Assert.False(Run.isDead);
	}

	[Fact]
	public void AHealAddsTheShopsAmountAfterAnyHitAndStopsAtFullWhereTheNextHealCanStart()
	{
		// In the countdown, where nothing on the road hits the hero.
		Play play = Play.GuideDone(null, "--seed", "1");
		play.Do(Battle);
		csTempleRun run = Run;
		// The meat heals 40.8 at its first shop level, whatever the hit before cost.
		run.isDuckOverDead(0, true);
		run.updateAddBlood(false);
		// 204 - 102 + 40.8 = 142.8.
		Assert.Equal(204f - 102f + 40.8f, Blood(), 3);
		play.Do("wait 1.1");
		run.updateAddBlood(false);
		run.updateAddBlood(false);
		// Two calls in one frame add a single heal: 142.8 + 40.8 = 183.6.
		Assert.Equal(204f - 102f + 81.6f, Blood(), 3);
		play.Do("wait 1.1");
		run.updateAddBlood(false);
		// 183.6 + 40.8 would be 224.4, so the heal stops at 204.
		Assert.Equal(204f, Blood());
		// Healed to full, the bar lets the next heal start.
		play.Do("wait 1.1");
		Assert.True(run.isPlayGameControl);
		run.isJumpOverDead(0, false);
		run.updateAddBlood(false);
		Assert.Equal(204f - 71.4f + 40.8f, Blood(), 3);
	}

	[Fact]
	public void TheSpikeLineOfCoinsSpreadsAcrossTheLanesOnEastAndWestCellsAndAStoneWaitsForAStraightCell()
	{
		Play play = Play.GuideDone(null, "--seed", "1");
		play.Do(Battle);
		csTempleRun run = Run;
		MethodInfo coins = Method("CreateCoins");
		foreach (csTempleRun.enCellDir way in new[] { csTempleRun.enCellDir.East, csTempleRun.enCellDir.West })
		{
			bool seen = false;
			// The coin pattern is random, so up to 200 cells are tried before the spike line turns
			// up.
			for (int i = 0; i < 200 && !seen; i++)
			{
				csTempleRun.stCell cell = new csTempleRun.stCell(new Vector3(0f, 0f, -500f), way, csTempleRun.enCellType.Run);
				cell.CellModel = new GameObject("5");
				cell.isUsing = true;
				coins.Invoke(run, new object[] { cell });
				if (cell.m_coins.Count == 6 && Field(run, "m_soliderType").ToString() == "spikLine")
				{
					seen = true;
					List<float> across = cell.m_coins.ConvertAll(c => c.coinCreated.transform.position.z);
					// On an east or west cell the lanes run along z, so the six coins spread 1.5
					// to 3 units across them.
					Assert.InRange(across.Max() - across.Min(), 1.5f, 3f);
				}
				// The coins are freed so the next try can use them again.
				cell.m_coins.ForEach(c => c.isFree = true);
			}
			Assert.True(seen);
		}

		// A stone due on a junction waits for the next straight cell.
		MethodInfo model = Method("CreateCellModel");
		SetField(run, "fourStone", true);
		SetField(run, "cellNumStone", 2);
		run.newStone = null;
		csTempleRun.stCell junction = new csTempleRun.stCell(new Vector3(0f, 0f, -500f), csTempleRun.enCellDir.EastWest, csTempleRun.enCellType.TurnLeftAndRight);
		// The junction is made its own neighbour, so the model builder has a cell behind it to
		// read.
		junction.NeighbourS = junction;
		model.Invoke(run, new object[] { junction });
		Assert.Null(run.newStone);
		csTempleRun.stCell straight = new csTempleRun.stCell(new Vector3(0f, 0f, -509f), csTempleRun.enCellDir.North, csTempleRun.enCellType.Run);
		straight.NeighbourS = junction;
		model.Invoke(run, new object[] { straight });
		Assert.Equal(run.newStone, straight.fourStone);
		Assert.NotNull(run.newStone);
	}

	[Fact]
	public void BooksDoubleTheScoreForTheirTime()
	{
		// Before control is given no soldiers stand on the road: the score is distance times 20.
		Play play = Play.GuideDone(null, "--seed", "1");
		play.Do(Battle);
		csTempleRun run = Run;
		float score = run.m_playerDist, distance = run.m_distanceRun;
		play.Do("wait 1");
		// 20 points per metre before the book, 40 while it lasts.
		Assert.Equal(20f, (run.m_playerDist - score) / (run.m_distanceRun - distance), 1);
		run.updateAddFraction();
		score = run.m_playerDist;
		distance = run.m_distanceRun;
		play.Do("wait 1");
		Assert.Equal(40f, (run.m_playerDist - score) / (run.m_distanceRun - distance), 1);
		Assert.True(run.isTwoTimes);
		// A book lasts 10 s at its first shop level.
		play.Do("wait 8.5");
		Assert.True(run.isTwoTimes);
		play.Do("wait 1");
		Assert.False(run.isTwoTimes);
	}

	[Fact]
	public void ScoresAreSavedInTheSlotOfTheirLevelKeepingTheBestAndAddingAll()
	{
		// Hulao Pass (level 2, ScenesId 2) keeps its scores in the first slot.
		Play play = Play.GuideDone(null, "--seed", "1");
		string first = play.Do(Battle + "\nwait 20\nshow");
		string second = play.Do("click " + End + "again\nwait 25\nshow");
		int a = int.Parse(Play.Label(first, End + "ScoringLabel")), b = int.Parse(Play.Label(second, End + "ScoringLabel"));
		Assert.NotEqual(a, b);
		ScoringSave saved = Saved();
		Assert.Equal(Math.Max(a, b).ToString(), saved.onemass.MaxScoring);
		Assert.Equal((a + b).ToString(), saved.onemass.AllScoring);
		Assert.Equal("2", saved.onemass.AllPlayNum);
		Assert.Equal("0", saved.twomass.AllPlayNum);
		// The gold adds up each run's rounded gold, not the rounded sum of the scores.
		Assert.Equal((Math.Round(a * 0.002) + Math.Round(b * 0.002)).ToString(), saved.GoldMass);

		// Chibi (level 1, ScenesId 1), bought, keeps them in the second slot.
		play = ChibiBought();
		string chibi = play.Do(NextBattle + "\nwait 25\nshow");
		saved = Saved();
		Assert.Equal(Play.Label(chibi, End + "ScoringLabel"), saved.twomass.MaxScoring);
		Assert.Equal("1", saved.twomass.AllPlayNum);
		Assert.Equal("0", saved.onemass.AllPlayNum);
	}
}
