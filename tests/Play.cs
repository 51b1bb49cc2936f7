using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, from cleared PlayerPrefs and the app's starting statics.
static class Play
{
	static Play()
	{
		Host.AddLevel("Main Menu", Scenes.MainMenu);
		Host.AddLevel("Game Play", Scenes.GamePlay);
	}

	public static void Menu(params (string key, int value)[] saved)
	{
		Host.Reset();
		Game.currentGameState = GameState.isReady;
		Game.isAllThemeUnlocked = 0;
		MainScreen.isRateCheck = false;
		foreach (var pref in saved) PlayerPrefs.SetInt(pref.key, pref.value);
		Application.LoadLevel("Main Menu");
		Host.Run(0.1f);
	}

	public static void GameScreen()
	{
		Menu();
		Click("btn_theme_1");
		Host.Run(1.1f);
	}

	public static void Click(string name)
	{
		Assert.True(Host.Click(name), name);
		Host.Run(0.1f);
	}

	public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	// symbol 0 on the first `length` reels of the rows given, and on every other cell its reel's own symbol,
	// so that no other line shares three from the left .
	public static int[] Layout(string rows, int length)
	{
		return Enumerable.Range(0, 15).Select(i => i / 3 < length && rows[i / 3] - '0' == i % 3 ? 0 : i / 3 + 1).ToArray();
	}

	public static void Spin(int[] symbols)
	{
		Click("Spin");
		SetReels(symbols);
		Host.Run(SlotManager.instance.spinTime);
	}

	public static void SetReels(int[] symbols)
	{
		for (int i = 0; i < 15; i++) SlotManager.instance.slotItems[i].animationIndex = symbols[i];
	}
}
