/*
 * Drives the game through its user-facing jobs end to end. Each test starts from Play.Menu or
 * Play.GameScreen, clicks named objects, advances simulated time with Host.Run, and checks
 * on-screen texts, shown objects, saved PlayerPrefs and the event lists of the analytics classes.
 * Reel results are forced by writing symbols into the slot items after Spin is clicked and before
 * the spin time runs out, so each win is set by Play.Layout. Tests share statics, so Play resets
 * the host and the game's statics at each Menu call, and tests run one at a time.
 */
using System;
using System.IO;
using System.Threading;
using ChartboostSDK;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Play;

// One test a job of ../shared/JOBS.md, in its order.
public class JobTests
{
	[Fact]
	public void MainMenuOpens()
	{
		// Saved coins appear as given, and a saved rateme of 4 is enough to show the rate panel at
		// start.
		Menu(("Coins", 1234), ("rateme", 4));
		Assert.Equal("1234", Text("TotalCoins"));
		Assert.False(Shown("Reset"));
		Assert.True(Shown("RateMePanel"));
		Assert.Single(UnityEngine.Object.FindObjectsOfType<CustomAdManager>());
		Assert.Single(UnityEngine.Object.FindObjectsOfType<InAppManager>());
		// The install event is logged only after a delay: it is absent 0.1 s after the menu opens
		// and present 2 s later, unless isJustInstall is saved as 1.
		Assert.DoesNotContain("App Installed", AppsFlyer.events);
		Host.Run(2f);
		Assert.Contains("App Installed", AppsFlyer.events);
		Assert.Contains("app_installed", FirebaseAnalytics.events);
		Menu(("isJustInstall", 1));
		Host.Run(2f);
		Assert.DoesNotContain("App Installed", AppsFlyer.events);
	}

	[Fact]
	public void PlayATheme()
	{
		Menu(("Is Theme Unlocked 3", 1));
		Click("btn_theme_3");
		Assert.True(SoundFxManager.instance.buttonTapSound.isPlaying);
		Assert.Equal(Themes.Diamonds, Game.currentTheme);
		// The level is not loaded at once: it is still Main Menu 0.1 s after the click and Game
		// Play 1 s later.
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Host.Run(1f);
		Assert.Equal("Game Play", Application.loadedLevelName);
	}

	[Fact]
	public void GameScreenOpens()
	{
		GameScreen();
		Host.Run(1f);
		// Starting figures are 5000 coins and 10 per line on 9 lines, so the total bet is 10 × 9 =
		// 90.
		Assert.Equal(new[] { "5000", "10", "9", "90", "Playing 9 Lines ( Total Bet = 90 )" },
			new[] { Text("TotalCoins"), Text("BetPerLine"), Text("Lines"), Text("TotalBet"), Text("LineInfo") });
		Assert.Contains("Game Session Classic", AppsFlyer.events);
		Assert.Contains("game_session_Classic", FirebaseAnalytics.events);
	}

	[Fact]
	public void LinesAndBet()
	{
		GameScreen();
		// One step each moves lines from 9 to 15 and the bet per line from 10 to 20, giving 15 ×
		// 20 = 300; MaxLine then gives 25 × 20 = 500.
		Click("LinePlus");
		Click("BetPlus");
		Host.Run(1f);
		Assert.Equal(new[] { "15", "20", "300", "Playing 15 Lines ( Total Bet = 300 )" },
			new[] { Text("Lines"), Text("BetPerLine"), Text("TotalBet"), Text("LineInfo") });
		Click("MaxLine");
		Assert.True(Shown("Line25"));
		Assert.Equal(500, SlotManager.instance.totalBetAmount);
	}

	[Fact]
	public void SpinPaysAWinningLine()
	{
		GameScreen();
		Click("Spin");
		// The bet is taken when the spin starts: 5000 − 90 = 4910, while bet buttons are disabled.
		Assert.Equal("4910", Text("TotalCoins"));
		Assert.False(Shown("Line1"));
		Assert.False(GameObject.Find("BetPlus").GetComponent<Button>().enabled);
		// Symbol 0 on the middle row of the first three reels pays 20, so coins end at 4910 + 20 =
		// 4930 and are saved; only cells in that run are highlighted.
		SetReels(Layout("11111", 3));
		Host.Run(SlotManager.instance.spinTime);
		Assert.Equal("20", Text("Win"));
		Assert.Equal("4930", Text("TotalCoins"));
		Assert.Equal(4930, PlayerPrefs.GetInt("Coins"));
		Assert.True(Shown("Line1"));
		Assert.True(GameObject.Find("Reel3Row2").GetComponent<SlotItemEffects>().isHighlighting);
		Assert.False(GameObject.Find("Reel4Row2").GetComponent<SlotItemEffects>().isHighlighting);
		Assert.True(GameObject.Find("BetPlus").GetComponent<Button>().enabled);
	}

	[Fact]
	public void FreeSpinsPlayByThemselves()
	{
		GameScreen();
		int[] scatters = Layout("00000", 0);
		// Symbol 9 on the top cell of the first, third and fifth reels starts free spins.
		scatters[0] = scatters[6] = scatters[12] = 9;
		Spin(scatters);
		Assert.True(GameOperations.instance.isFreeSpinEnable);
		Assert.NotNull(FreeSpinIndicationScript.instance);
		Host.Run(GameOperations.instance.freeSpinDelay);
		// A free spin costs nothing, so coins stay at 4910.
		Assert.Equal(4910, Game.noOfCoinsLeft);
		SetReels(Layout("11111", 3));
		Host.Run(SlotManager.instance.spinTime);
		// The same three-symbol line that pays 20 on a normal spin pays 40 here.
		Assert.Equal(40, SlotManager.instance.currentSpinWinningAmount);
		Host.Run(0.2f);
		Assert.True(Shown("WinMultiplier(Clone)/MultiplierText"));
		Assert.False(GameObject.Find("Spin").GetComponent<Button>().enabled);
		// Spin stays disabled while free spins play on their own; four more delay-plus-spin cycles
		// are enough for them to end.
		Host.Run(4 * (GameOperations.instance.freeSpinDelay + SlotManager.instance.spinTime));
		Assert.False(GameOperations.instance.isFreeSpinEnable);
		Assert.True(GameObject.Find("Spin").GetComponent<Button>().enabled);
		Host.Run(4f);
		Assert.False(Shown("FreeSpinIndication(Clone)"));
	}

	[Fact]
	public void PayTableOpensAndCloses()
	{
		GameScreen();
		Spin(Layout("11111", 3));
		Click("PayTable");
		Assert.False(Shown("Line1"));
		Click("Next");
		Assert.True(Shown("PayTablePage2"));
		// Counting the 0.1 s that Click runs, the popup is still there at 1.0 s and gone by 1.2 s.
		Click("PayTableClose");
		Host.Run(0.9f);
		Assert.True(Shown("PayTablePopup"));
		Host.Run(0.2f);
		Assert.False(Shown("PayTablePopup"));
	}

	[Fact]
	public void BuyCoinsWhenTheStorePays()
	{
		Menu();
		Host.Run(5f);
		Click("Buy");
		Assert.Contains("Click on purchase cart", AppsFlyer.events);
		// With this flag set the store completes the purchase: pack 2 adds 30000 to 5000, giving
		// 35000, and marks that a purchase was made.
		UnityPurchasing.paysForTests = true;
		Click("CoinPack2");
		Assert.Equal("35000", Text("TotalCoins"));
		Assert.Equal(35000, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Has Done IAP"));
		Assert.Contains("Purchase 30000", AppsFlyer.events);
		Click("StoreClose");
		Assert.False(Shown("StoreScreen"));
	}

	[Fact]
	public void WatchAVideoForCoins()
	{
		GameScreen();
		Host.Run(1f);
		// Once the game screen has run a while, a video adds 100 coins; compare
		// AVideoBeforeCachingGivesNothing.
		Click("WatchVideo");
		Assert.Equal("5100", Text("TotalCoins"));
		Assert.Equal(5100, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void AdPopupOpensItsLink()
	{
		Menu();
		Host.Run(1f);
		Assert.True(Shown("AdPopup") && Shown("OpacImage"));
		// Clicking the ad logs an event, opens its link and closes the popup with its dimming
		// image.
		Click("AdButton");
		Assert.Contains("game ad clicked", AppsFlyer.events);
		Assert.Equal("https://example.com/more-games", Application.openedURLs[0]);
		Assert.False(Shown("AdPopup") || Shown("OpacImage"));
	}

	[Fact]
	public void MoreGamesAndRateMe()
	{
		Menu(("rateme", 4));
		Click("MoreGames");
		Click("Rate");
		// MoreGames opens the first link and Rate the second; rating saves rateme as -5.
		Assert.Equal(2, Application.openedURLs.Count);
		Assert.StartsWith("https://play.google.com/", Application.openedURLs[1]);
		Assert.Equal(-5, PlayerPrefs.GetInt("rateme"));
	}

	[Fact]
	public void BackAndEscapeReturnToTheMenu()
	{
		GameScreen();
		Click("Back");
		Assert.Equal("Main Menu", Application.loadedLevelName);
		// The session start was logged only once, even though Back ended the session.
		Assert.Single(AppsFlyer.events.FindAll(e => e == "Game Session Classic"));
		Assert.Contains("Game Session End Classic", AppsFlyer.events);
		Click("btn_theme_1");
		Host.Run(1f);
		Host.Press(KeyCode.Escape);
		Host.Run(0.1f);
		Assert.Equal("Main Menu", Application.loadedLevelName);
	}

	[Fact]
	public void WideScreenAndKeptObjects()
	{
		Menu();
		// The resolution is set before the game level loads, so its canvas and camera are checked
		// for the wide screen.
		Screen.SetResolution(2400, 1080, true);
		Click("btn_theme_1");
		Host.Run(1f);
		Assert.Equal(0.5f, UnityEngine.Object.FindObjectOfType<CanvasScaler>().matchWidthOrHeight);
		Assert.Equal(3.1f, Camera.main.orthographicSize);
		Assert.Equal(LineColors.instance.lineColors[7], LineManager.instance.lineItemScripts[7].GetComponent<Image>().color);
		Assert.NotNull(InAppManager.Ins);
		Assert.False(Shown("Guide"));
	}

	[Fact]
	public void ServicesStart()
	{
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		// Console output is captured during Menu and restored in finally, so a failing start does
		// not leave it redirected.
		try { Menu(); }
		finally { Console.SetOut(console); }
		Assert.Contains("got conversion data", log.ToString());
		// Analytics collection is enabled asynchronously, so the test waits up to 1 s for it.
		Assert.True(SpinWait.SpinUntil(() => FirebaseAnalytics.collectionEnabled, 1000));
		// No rewarded video is cached right after the menu opens; one is within 2 s.
		Assert.False(Chartboost.hasRewardedVideo(CBLocation.Default));
		Host.Run(2f);
		Assert.True(Chartboost.hasRewardedVideo(CBLocation.Default));
	}
}
