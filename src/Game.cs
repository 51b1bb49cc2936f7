/*
 * Holds the game's shared static state, chiefly the coin balance, spin state and chosen theme.
 * Coins persist in PlayerPrefs under "Coins": loading gives 5000 when nothing is stored, and Reset
 * erases every saved preference before reloading, so the balance returns to 5000.
 */
using UnityEngine;

public enum GameState
{
	isReady,
	isSpining,
	isSpiningComplete
}

public enum Themes
{
	Classic = 1,
	Fruits,
	Diamonds,
	Sevens
}

public static class Game 
{
	internal static int noOfCoinsLeft;
	internal static GameState currentGameState = GameState.isReady;
	internal static Themes currentTheme = Themes.Classic;
	internal static int isAllThemeUnlocked = 0;
	internal static bool isReadyForAppStore = true;

	private const int startingCoins = 5000;

	internal static void LoadGameSettings()
	{
		noOfCoinsLeft = PlayerPrefs.GetInt("Coins", startingCoins);
	}

	internal static void SaveGameSettings()
	{
		PlayerPrefs.SetInt("Coins", noOfCoinsLeft);
		PlayerPrefs.Save();
	}

	internal static void Reset()
	{
		PlayerPrefs.DeleteAll();
		LoadGameSettings();
	}

	internal static string getGameName(Themes theme)
	{
		return theme.ToString();
	}
}
