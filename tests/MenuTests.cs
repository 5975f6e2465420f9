// The menus through the host's commands (start, shop, heroes, coins, redeem codes, statistics, settings, version
// check, trial, back key, user actions), then the rules they rest
// on: gold checks, unlocks that only a paid answer gives, the cap of 99, the trial's count, the version compare.
using System;
using System.IO;
using System.Text.RegularExpressions;
using JalriTo.Board;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test sends Console output into a buffer, so the printed billing calls can be asserted;
/// Dispose puts the old writer back.
/// </summary>
public class MenuTests : IDisposable
{
	const string Menu = "TempRunState/Camera/";
	const string Items = "ShopPanel/ShopCamera/Window/Items/";
	const string Prompt = "ShopPanel/PromptCamera/Prompt/";
	const string Map = "playGameCon(Clone)/casfoo/Camera/Panel/";
	const string Heroes = "playGameCon(Clone)/selectePlayer/";
	/// <summary>
	/// The waits give the menus' transitions time to finish before the next click.
	/// </summary>
	const string OpenHeroes = "click " + Menu + "StartButton\nwait 1.5\nclick " + Map + "HeroButton\nwait 0.5\n";
	const string NextHero = "click " + Heroes + "RightCamera/RightButton\nwait 0.5\n";
	const string TakeHero = "click " + Heroes + "ClickCamera/HeroImage\nwait 0.2\n";
	const string OpenShop = "click " + Menu + "ShopButton\nwait 1\n";

	// What the phone's services print (billing asked, addresses opened, purchases).
	readonly TextWriter stdout = Console.Out;
	readonly StringWriter printed = new StringWriter();

	public MenuTests()
	{
		Console.SetOut(printed);
	}

	public void Dispose()
	{
		Console.SetOut(stdout);
	}

	/// <summary>
	/// A board file holding one redeem code of type 2 that is worth the given gold.
	/// </summary>
	static string Code(string code, int gold)
	{
		return "{ \"codes\": [ { \"code\": \"" + code + "\", \"type\": 2, \"gold\": " + gold + " } ] }";
	}

	/// <summary>
	/// Rewrites a saved file in place, so that a later start reads the changed state.
	/// </summary>
	static void Edit(string file, string pattern, string replacement)
	{
		File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), pattern, replacement));
	}

	// Types a code on the phone's keyboard in the shop's redeem panel and sends it; what the answer shows.
	static string Redeem(Play play, string code)
	{
		// The typed text is set after the panel opens and before its field is clicked.
		play.Do(OpenShop + "click ShopPanel/ShopCamera/Window/RedeemButton\nwait 0.1");
		WeiboBoard.Typed = code;
		// The answer is shown before its prompt and the shop are closed, so the returned text
		// holds it and the menu is left as it was.
		return play.Do("click ShopPanel/CambistCamera/Cambist/Code\nwait 0.1\nclick ShopPanel/CambistCamera/Cambist/OkButton\nwait 0.1\nshow\n"
			+ "click cambistPrompt(Clone)/Camera/OkButton\nclick ShopPanel/ShopCamera/Window/BackButton\nwait 1");
	}

	[Fact]
	public void AFirstStartCreatesTheDataAndALaterStartShowsTheSavedRecords()
	{
		Play play = new Play();
		Assert.Contains(Menu + "StartButton/Label: Start", play.Do("wait 4\nshow"));
		foreach (string file in new string[] { "PlayerName.xml", "ScoringSave.xml", "ShopBuyMony.xml", "Opreation.xml", "ShopPorp.xml", "Exploits.xml" })
		{
			Assert.True(File.Exists(Path.Combine(play.Data, file)), file);
		}
		// A finished run on Hulao Pass leaves its best score.
		Edit(Path.Combine(play.Data, "ScoringSave.xml"), "(<onemass>\\s*<MaxScoring>)0<", "${1}5200<");
		play = play.Restart();
		string shown = play.Do("wait 4\nclick " + Menu + "StatisticsButton\nwait 1\nshow");
		Assert.Contains("Offset/Page1/maxScense: 5200", shown);
		Assert.Contains("Offset/Page2/maxScense: 0", shown);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AGoldHeroIsBoughtWithGoldAndStaysOwned()
	{
		Play play = new Play(Play.NewData(Code("GOLD8000", 8000)));
		play.Do("wait 4");
		Redeem(play, "GOLD8000");
		// 8000 gold from the code, less 5000 for Zhang Fei, leaves the 3000 checked below.
		Assert.Contains("AndriodUnClockPlayer(Clone)/Camera/Text: Unlock Zhang Fei for 5000 gold?", play.Do(OpenHeroes + NextHero + TakeHero + "show"));
		string shown = play.Do("click AndriodUnClockPlayer(Clone)/Camera/OkButton\nwait 0.1\n" + TakeHero + "wait 0.5\nshow");
		Assert.Equal("3000", TempRunInfo.scoring.GoldMass);
		Assert.Contains("Maps/Map1/Hero: Zhang Fei", shown);
		play = play.Restart();
		shown = play.Do("wait 4\n" + OpenHeroes + "show");
		Assert.Contains("Maps/Map1/Hero: Zhang Fei", shown);
		Assert.DoesNotContain("Grid/zhangfei/Tag", shown);
		// Lü Bu still shows his price, since 8000 is more than the 3000 left.
		Assert.Contains("Grid/lvbu/Tag/Price: 8000", shown);
		Assert.Equal("3000", TempRunInfo.scoring.GoldMass);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void HeroesNotPaidForStayLocked()
	{
		Play play = new Play(Play.NewData());
		// Zhang Fei costs 5000 gold and there is none: activation is asked instead, and not paid.
		play.Do("wait 4\n" + OpenHeroes + NextHero + TakeHero);
		// Fee 9 is the activation fee; nothing sets PayNextFee here, so it goes unpaid.
		Assert.Contains("DoFee 9: unpaid", printed.ToString());
		Assert.Null(GameObject.Find("AndriodUnClockPlayer(Clone)"));
		// Zhao Yun is sold for money, which only the full game may buy: activation is asked, and not paid.
		Assert.Contains("UpdateVersion(Clone)/Camera/Text: Only the full game can buy this.", play.Do(NextHero + TakeHero + "show"));
		play.Do("click UpdateVersion(Clone)/Camera/OkButton\nwait 0.1");
		Assert.Equal(2, Regex.Matches(printed.ToString(), "DoFee 9: unpaid").Count);
		// Neither hero is owned after the unpaid answers.
		Assert.Equal("0", TempRunInfo.hero.heroThree);
		Assert.Equal("0", TempRunInfo.hero.heroTwo);
		Assert.False(TempRunInfo.isGameActivate);
		Assert.False(File.Exists(Path.Combine(play.Data, "sdcard", "sg_unlock_hzy")));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheShopSellsUpgradesAndConsumablesForGold()
	{
		Play play = new Play(Play.NewData(Code("GOLD1300", 1300)));
		play.Do("wait 4");
		Redeem(play, "GOLD1300");
		// The rows slide out with the closed shop: not shown, not clicked.
		Assert.Contains("not shown: " + Items + "Chicken", play.Do("click " + Items + "Chicken"));
		Assert.Contains(Prompt + "Text: Upgrade this item?", play.Do(OpenShop + "click " + Items + "Chicken\nshow"));
		// The Chicken upgrade at 300 and one invincibility item at 1000 spend the 1300.
		play.Do("click " + Prompt + "OkButton\nclick " + Items + "ConsumInvin\nclick " + Prompt + "OkButton");
		// 300 and 1000 spend all the gold: the next upgrade is refused (activation is asked instead).
		play.Do("click " + Items + "Alcohol\nwait 0.1");
		Assert.Contains("DoFee 9: unpaid", printed.ToString());
		Assert.Equal("0", TempRunInfo.scoring.GoldMass);
		play = play.Restart();
		string shown = play.Do("wait 4\n" + OpenShop + "show");
		// After one upgrade Chicken's next level costs 800; Alcohol was never bought and still
		// costs 300.
		Assert.Contains(Items + "Chicken/Price: 800", shown);
		Assert.Contains(Items + "Alcohol/Price: 300", shown);
		Assert.Contains(Items + "ConsumInvin/Count: 1", shown);
		// The gold is also kept in a file on the SD card, and that copy reads 0 too.
		Assert.Equal("0", File.ReadAllText(Path.Combine(play.Data, "sdcard", "sg_gold")));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AnAchievementReachedIsSavedAndShownInTheAchievementsPanel()
	{
		Play play = new Play(Play.NewData(Code("GOLD1500", 1500)));
		play.Do("wait 4");
		Redeem(play, "GOLD1500");
		play.Do(OpenShop);
		// Five upgrades at 300 each spend all 1500, so the 300 left afterwards is the
		// achievement's pay.
		foreach (string prop in new string[] { "Chicken", "Alcohol", "Book", "Horseshoe", "Invincible" })
		{
			play.Do("click " + Items + prop + "\nclick " + Prompt + "OkButton");
		}
		// Every prop upgraded once: "Well equipped" (29) is reached and pays its 300.
		Assert.Equal("300", TempRunInfo.scoring.GoldMass);
		play = play.Restart();
		string shown = play.Do("wait 4\nclick " + Menu + "AchievementsButton\nwait 0.5\nshow");
		Assert.Contains("View UI/Table/29/Name: Well equipped", shown);
		Assert.Contains("View UI/Table/29/Reached: [reached]", shown);
		Assert.DoesNotContain("View UI/Table/30/Reached", shown);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ALevelUnlocksOnlyWhenPaidAndConsumablesStopAt99()
	{
		const string Chibi = "click " + Items + "ShopItemExp/AndriodShopItem(Clone)/Chibi\nwait 0.1\n";
		Play play = new Play(Play.NewData(Code("GOLD1000", 1000)), "--network-type", "0");
		play.Do("wait 4");
		Redeem(play, "GOLD1000");
		// The first click asks for activation, and PayNextFee is not set, so it goes unpaid.
		play.Do(OpenShop + Chibi);
		Assert.Equal("0", TempRunInfo.playerName.CheckpointTwo);
		PluginInterface.PayNextFee = true;
		// One PayNextFee pays only the next fee: the activation (9) is paid, then the level's own
		// fee (1) is not.
		play.Do(Chibi + Chibi);
		Assert.Contains("DoFee 9: unpaid\nDoFee 9: paid\nDoFee 1: unpaid\n", printed.ToString().Replace("\r", ""));
		Assert.True(TempRunInfo.isGameActivate);
		Assert.Equal("0", TempRunInfo.playerName.CheckpointTwo);
		PluginInterface.PayNextFee = true;
		play.Do(Chibi);
		Assert.Equal("1", TempRunInfo.playerName.CheckpointTwo);
		// The level's unlock is also written to the SD card.
		Assert.Equal("1", File.ReadAllText(Path.Combine(play.Data, "sdcard", "sg_unlock_two")));

		// 99 invincibility items carried: no more are sold.
		Edit(Path.Combine(play.Data, "ShopPorp.xml"), "(<PorpId>6</PorpId>\\s*<Price>\\d+</Price>\\s*<num>)\\d+", "${1}99");
		// Restart gets no options, so this start runs without "--network-type 0".
		play = play.Restart();
		// Activated, where billing is not direct: a level or a hero for money is asked about first, by its name.
		const string Ask = "proSceneGram(Clone)/Camera/";
		Assert.Contains(Ask + "Text: Pay to unlock the Water Fortress?", play.Do("wait 4\n" + OpenShop + "click " + Items + "ShopItemExp/AndriodShopItem(Clone)/Shuizhai\nwait 0.1\nshow"));
		Assert.Contains(Ask + "Text: Pay to unlock Xiao Qiao?", play.Do("click " + Ask + "CancelButton\nwait 0.1\nclick " + Items + "RoleXq\nwait 0.1\nshow"));
		Assert.Contains(Prompt + "Text: You can carry at most 99.", play.Do("click " + Ask + "CancelButton\nwait 0.1\nclick " + Items + "ConsumInvin\nshow"));
		play.Do("click " + Prompt + "OkButton");
		// Gold is still 1000: neither the cancelled asks nor the refused item cost any.
		Assert.Equal("1000", TempRunInfo.scoring.GoldMass);
		Assert.Equal("99", TempRunInfo.shopPorp.usePorp.Find(p => p.PorpId == "6").num);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void CoinsFromTheCarrierOrTheAppStoreAreUnpaidAndAddNoGold()
	{
		Play play = new Play(Play.NewData(), "--network-type", "0");
		// Coins are for the full game: the activation asked first is paid by the test.
		PluginInterface.PayNextFee = true;
		// The first click asks for activation, which is paid; the second asks for coins (fee 8),
		// which is not.
		play.Do("wait 4\n" + OpenShop + "click ShopPanel/ShopCamera/Window/CoinsButton\nwait 0.1\nclick ShopPanel/ShopCamera/Window/CoinsButton\nwait 0.1");
		Assert.Contains("DoFee 9: paid", printed.ToString());
		Assert.Contains("DoFee 8: unpaid", printed.ToString());
		Assert.Equal("0", TempRunInfo.scoring.GoldMass);
		// The activation paid above is kept, so on this start the coins panel opens at once.
		play = play.Restart("--platform", "IPhonePlayer");
		play.Do("wait 4\n" + OpenShop + "click ShopPanel/ShopCamera/Window/CoinsButton\nwait 0.1\nclick CreateRmbPrompt(Clone)/Camera/Coins3000\nwait 0.1");
		Assert.Contains("purchaseProduct com.prinoto.sanguo.coins3000 x1: unpaid", printed.ToString());
		Assert.Equal("0", TempRunInfo.scoring.GoldMass);
		Assert.False(File.Exists(Path.Combine(play.Data, "sdcard", "sg_gold")));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AnAppStorePurchaseThatIsPaidCreditsItsCoinsFromTheFirstStart()
	{
		Play play = new Play(Play.NewData(), "--platform", "IPhonePlayer");
		// Coins are for the full game: the activation asked first is paid by the test, then the purchase.
		PluginInterface.PayNextFee = true;
		// On this platform the activation is asked through the update panel's OK button.
		play.Do("wait 4\n" + OpenShop + "click ShopPanel/ShopCamera/Window/CoinsButton\nwait 0.1\nclick UpdateVersion(Clone)/Camera/OkButton\nwait 0.1");
		// Set after the activation, so the purchase that follows is the one that is paid.
		StoreKitBinding.PayNextPurchase = true;
		play.Do("click ShopPanel/ShopCamera/Window/CoinsButton\nwait 0.1\nclick CreateRmbPrompt(Clone)/Camera/Coins3000\nwait 0.1");
		Assert.Contains("purchaseProduct com.prinoto.sanguo.coins3000 x1: paid", printed.ToString());
		Assert.Equal("3000", TempRunInfo.scoring.GoldMass);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ARedeemCodeGivesItsGoldOnce()
	{
		Play play = new Play(Play.NewData(Code("GOLD3000", 3000)));
		play.Do("wait 4");
		// A wrong code, then the right one in the same start: each press opens a fresh panel.
		Assert.Contains("cambistPrompt(Clone)/Camera/Text: This code is invalid.", Redeem(play, "NOPE42"));
		// The code is matched regardless of case.
		Assert.Contains("cambistPrompt(Clone)/Camera/Text: Code redeemed.", Redeem(play, "gold3000"));
		Assert.Equal("3000", TempRunInfo.scoring.GoldMass);
		play = play.Restart();
		play.Do("wait 4");
		// Once redeemed, the same code is refused on a later start.
		Assert.Contains("cambistPrompt(Clone)/Camera/Text: This code is invalid.", Redeem(play, "GOLD3000"));
		play = play.Restart("--signal", "0");
		play.Do("wait 4");
		// With no signal the code is not checked at all, and the gold stays 3000.
		Assert.Contains("LineErorr(Clone)/Camera/Group/Text: No network connection.", Redeem(play, "GOLD3000"));
		Assert.Equal("3000", TempRunInfo.scoring.GoldMass);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void SettingsAreSavedAndReadBack()
	{
		const string Music = Menu + "Settings/Bar/Music";
		Play play = new Play();
		play.Do("wait 4\nclick " + Menu + "SettingsButton\nwait 0.1");
		// NGUI's drag of the music thumb, 40 pixels to the right (the slider runs from -100 to 100).
		GameObject.Find(Music).SendMessage("OnDrag", new Vector2(40f, 0f));
		play.Do("wait 0.1\nclick " + Menu + "Settings/CloseButton");
		play = play.Restart();
		play.Do("wait 4\nclick " + Menu + "SettingsButton\nwait 0.1");
		Assert.Equal(0.6f, TempRunInfo.MusicVolume, 3);
		Assert.Equal(0.7f, TempRunInfo.SoundVolume, 3);
		// The 0.6 volume, on a slider from -100 to 100, sits at -100 + 0.6 × 200 = 20.
		Assert.Equal(20f, GameObject.Find(Music).transform.localPosition.x, 3);
		Assert.Empty(Engine.Exceptions);

		// The carrier's build with its music switched off keeps the menu's music silent.
		play = play.Restart();
		PluginInterface.CmccVersion = true;
		PluginInterface.CmccMusic = 0;
		play.Do("wait 5");
		Assert.Equal(0f, GameObject.Find("TempRunState").GetComponent<AudioSource>().volume);
		Assert.Equal(0f, GameObject.Find(Menu.TrimEnd('/')).GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void ANewerForcedVersionShowsTheUpdatePanelAndBackQuits()
	{
		Play play = new Play(Play.NewData("{ \"version\": { \"version\": \"1.1\", \"mode\": 2, \"url\": \"http://example.com/sanguo.apk\" } }"));
		Assert.Contains("UpdateVersion(Clone)/Camera/Text: A new version is out. Update now?", play.Do("wait 1\nshow"));
		play.Do("click UpdateVersion(Clone)/Camera/OkButton");
		Assert.Contains("OpenURL http://example.com/sanguo.apk", printed.ToString());
		play.Do("wait 3\nback");
		Assert.True(play.Game.Quit);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AnUpdateIsOfferedOnlyForAnotherVersionAndForcedOnlyInMode2()
	{
		Play play = new Play(Play.NewData("{ \"version\": { \"version\": \"1.0\", \"mode\": 2 } }"));
		// 1.0 shows no panel even in mode 2.
		Assert.DoesNotContain("UpdateVersion", play.Do("wait 1\nshow"));
		play = new Play(Play.NewData("{ \"version\": { \"version\": \"1.1\", \"mode\": 1 } }"));
		Assert.Contains("UpdateVersion(Clone)", play.Do("wait 1\nshow"));
		// In mode 1 back only closes the panel and the game does not quit.
		Assert.DoesNotContain("UpdateVersion", play.Do("back\nshow"));
		Assert.False(play.Game.Quit);
	}

	[Fact]
	public void AfterThreeTrialRunsPlayIsHeldAndNotActivated()
	{
		// Two runs counted: the map screen opens.
		Play play = new Play(Play.NewData(null, "sg_demo_time", "2"));
		play.Do("wait 4\nclick " + Menu + "StartButton\nwait 1.5");
		Assert.NotNull(GameObject.Find(Map + "BattleButton"));
		// Three runs counted: activation is asked instead, and billing does not grant it.
		play = new Play(Play.NewData(null, "sg_demo_time", "3"));
		Assert.Contains("UpdateVersion(Clone)/Camera/Text: Activate the full game?", play.Do("wait 4\nclick " + Menu + "StartButton\nwait 1.5\nshow"));
		play.Do("click UpdateVersion(Clone)/Camera/OkButton\nwait 0.1\nclick " + Menu + "StartButton\nwait 1.5");
		Assert.Contains("DoFee 9: unpaid", printed.ToString());
		Assert.Null(GameObject.Find("playGameCon(Clone)"));
		Assert.False(TempRunInfo.isGameActivate);
		Assert.False(File.Exists(Path.Combine(play.Data, "sdcard", "sg_game_activate")));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheBackKeyAsksBeforeLeaving()
	{
		Play play = new Play();
		// About locks the menu until back closes it; the next press opens it again.
		play.Do("wait 4\nclick " + Menu + "AboutButton\nwait 1");
		// The host prints "input locked" when a click is refused.
		Assert.Contains("input locked", play.Do("click " + Menu + "StartButton"));
		string shown = play.Do("back\nwait 1\nshow");
		Assert.DoesNotContain("About/", shown);
		Assert.DoesNotContain("Leave the game?", shown);
		Assert.Contains("About/Camera/Anchor/Panel/Text", play.Do("click " + Menu + "AboutButton\nwait 1\nshow"));
		play.Do("click About/Camera/Anchor/Panel/BackButton\nwait 1");
		Assert.Contains(Prompt + "Text: Leave the game?", play.Do("back\nshow"));
		// A second back closes the prompt again.
		Assert.DoesNotContain("Leave the game?", play.Do("back\nshow"));
		play.Do("back\nclick " + Prompt + "OkButton");
		Assert.True(play.Game.Quit);
		// Where the carrier bills directly, its own exit dialog takes the back key.
		play = play.Restart("--network-type", "0");
		play.Do("wait 4\nback");
		Assert.True(play.Game.Quit);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AUserActionQueuedOfflineIsSentOnALaterOnlineStart()
	{
		Play play = new Play(Play.NewData(), "--signal", "0");
		// Buying coins in the trial asks for activation, which is logged.
		play.Do("wait 4\n" + OpenShop + "click ShopPanel/ShopCamera/Window/CoinsButton\nwait 0.1");
		string queued = Path.Combine(play.Data, "SaveUserAction.xml");
		Assert.Contains("<saveaction>sg_game_activate_1</saveaction>", File.ReadAllText(queued));
		play = play.Restart();
		play.Do("wait 2");
		// Once online, the queued action is sent to the board's file and the queue file is
		// removed.
		Assert.False(File.Exists(queued));
		Assert.Contains("\"action\": \"sg_game_activate_1\"", File.ReadAllText(Path.Combine(play.Data, "board.json")));
		Assert.Empty(Engine.Exceptions);
	}
}
