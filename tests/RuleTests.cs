/*
 * Checks the limits and failure paths behind the jobs: line and bet steps at both ends, which runs
 * of a line pay, a spin refused for too few coins, pay table paging, theme locks, and a video or
 * purchase that yields nothing. Steps clicks a button a given number of times and records a value
 * after each click, so a whole sequence is compared at once.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
	static int[] Steps(string button, int times, System.Func<int> read)
	{
		return Enumerable.Range(0, times).Select(i => { Click(button); return read(); }).ToArray();
	}

	[Fact]
	public void LineAndBetStepsStopAtBothEnds()
	{
		GameScreen();
		System.Func<int> lines = () => SlotManager.instance.noOfLinesSelected, bet = () => SlotManager.instance.betPerLineAmount;
		// Lines go 9, 15, 20, 25 and stay at 25; going down mirrors this back to 9.
		Assert.Equal(new[] { 15, 20, 25, 25 }, Steps("LinePlus", 4, lines));
		Assert.Equal(new[] { 20, 15, 9, 9 }, Steps("LineMinus", 4, lines));
		Assert.True(Shown("Line9") && !Shown("Line10"));
		int[] up = Steps("BetPlus", 21, bet);
		// Bet per line rises by 10 up to 100 (index 8), by 25 up to 250 (index 14), by 50 up to
		// 500 (index 19), then stays at 500.
		Assert.Equal(new[] { 20, 100, 125, 250, 300, 500, 500 }, new[] { up[0], up[8], up[9], up[14], up[15], up[19], up[20] });
		int[] down = Steps("BetMinus", 21, bet);
		Assert.Equal(new[] { 450, 250, 225, 100, 90, 10, 10 }, new[] { down[0], down[4], down[5], down[10], down[11], down[19], down[20] });
		// After retracing the steps down to 10, the total bet is again 9 × 10 = 90.
		Assert.Equal(90, SlotManager.instance.totalBetAmount);
	}

	[Fact]
	public void ALinePaysForThreeFourAndFiveFromTheLeftOnly()
	{
		GameScreen();
		int[] wins = new[] { 3, 4, 5, 2 }.Select(length =>
		{
			Spin(Layout("11111", length));
			return SlotManager.instance.currentSpinWinningAmount;
		}).ToArray();
		// Runs of three, four and five from the left pay 20, 50 and 100; a run of two pays
		// nothing.
		Assert.Equal(new[] { 20, 50, 100, 0 }, wins);
		// A zigzag of symbol 0 across rows 0 and 1 on all five reels pays nothing.
		Spin(Layout("01010", 5));
		Assert.Equal(0, SlotManager.instance.currentSpinWinningAmount);
	}

	[Fact]
	public void TooFewCoinsShowsTheSpecialPack()
	{
		GameScreen();
		// With 50 coins, under the 90 total bet, Spin takes nothing and shows the special pack
		// instead.
		Game.noOfCoinsLeft = 50;
		Click("Spin");
		Assert.Equal(50, Game.noOfCoinsLeft);
		Assert.True(SoundFxManager.instance.specialPopupSound.isPlaying);
		Assert.True(GameObject.Find("Spin").GetComponent<Button>().enabled);
		Transform rays = GameObject.Find("SpecialPack(Clone)/Rays").transform;
		float turned = rays.localEulerAngles.z;
		Host.Run(1f);
		// The pack's rays turn 120 degrees in one second, compared to one decimal place.
		Assert.Equal(120f, rays.localEulerAngles.z - turned, 1);
	}

	[Fact]
	public void PayTablePagesEndAtBothSides()
	{
		GameScreen();
		Click("PayTable");
		Assert.False(Shown("Previous"));
		Click("Next");
		Click("Next");
		Assert.False(Shown("Next"));
		Click("PayTable");
		Assert.True(Shown("PayTablePage3"));
		Click("Previous");
		Click("Previous");
		Assert.True(Shown("PayTablePage1") && Shown("Next") && !Shown("Previous"));
	}

	[Fact]
	public void ThemesUnlockFromSavedKeysOrAll()
	{
		Menu(("Is Theme Unlocked 3", 1));
		// Theme 1 has no lock and theme 3 is unlocked by its saved key, so only themes 2 and 4
		// show locks.
		Assert.Equal(new[] { false, true, false, true }, new[] { 1, 2, 3, 4 }.Select(n => Shown("btn_theme_" + n + "/img_lock")));
		Assert.False(GameObject.Find("btn_theme_2").GetComponent<Button>().interactable);
		Click("btn_theme_2");
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Host.Run(1f);
		Assert.Equal("Main Menu", Application.loadedLevelName);
		// The static outlives the test, so it is set back to 0.
		Game.isAllThemeUnlocked = 1;
		Application.LoadLevel("Main Menu");
		Host.Run(0.1f);
		Assert.DoesNotContain(true, new[] { 1, 2, 3, 4 }.Select(n => Shown("btn_theme_" + n + "/img_lock")));
		Game.isAllThemeUnlocked = 0;
	}

	[Fact]
	public void ALockShowsItsCreditAndBlocksTheTiles()
	{
		Menu();
		// Clicking a lock shows the credit needed and makes the tiles non-interactive until the
		// popup closes.
		Click("btn_theme_2/img_lock");
		Assert.Equal("Reach 50000 credit to unlock this theme", Text("PopupText"));
		Assert.False(GameObject.Find("btn_theme_1").GetComponent<MyButtonScript>().isInteractable);
		Click("PopupClose");
		Assert.False(Shown("MainMenuPopup"));
		Assert.True(GameObject.Find("btn_theme_1").GetComponent<MyButtonScript>().isInteractable);
	}

	[Fact]
	public void AVideoBeforeCachingGivesNothing()
	{
		Menu();
		Click("WatchVideo");
		// A video clicked right after the menu opens gives nothing, though one is reported cached
		// afterwards.
		Assert.Equal("5000", Text("TotalCoins"));
		Assert.True(Chartboost.hasRewardedVideo(CBLocation.Default));
	}

	[Fact]
	public void AnUnpaidPurchaseChangesNothing()
	{
		// This test does not set UnityPurchasing.paysForTests; buying pack 5 and Restore leave
		// coins at 5000 and no purchase flag saved.
		GameScreen();
		Host.Run(4f);
		Click("MaxLine");
		Click("Buy");
		Assert.False(Shown("Line1"));
		Click("CoinPack5");
		Click("Restore");
		Assert.Equal(5000, Game.noOfCoinsLeft);
		Assert.Equal(0, PlayerPrefs.GetInt("Has Done IAP"));
		Assert.DoesNotContain("Purchase", AppsFlyer.events);
	}
}
