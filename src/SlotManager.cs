/*
 * Runs each spin in two steps. SpinButtonClicked hides the last spin's lines and highlights, takes
 * the total bet unless free spins are running, draws a symbol for every slot and schedules
 * StopSpin after spinTime. StopSpin pays the selected lines, multiplies the win by
 * freeSpinMultiplier during free spins, saves the coins, refreshes the GUI and then calls
 * GameOperations and GUIManager to react.
 */
using UnityEngine;

public class SlotManager : MonoBehaviour 
{
	public static SlotManager instance;

	public SlotItem[] slotItems;		// 5 reels of 3, reel by reel from the top
	public float spinTime = 2f;

	internal int betPerLineAmount = 10;
	internal int noOfLinesSelected = 9;
	internal int totalBetAmount;
	internal int currentSpinWinningAmount;

	void Awake()
	{
		instance = this;
	}

	internal void SpinButtonClicked()
	{
		ResetAll();
		Game.currentGameState = GameState.isSpining;

		// free spins take no bet .
		if( !GameOperations.instance.isFreeSpinEnable )
		{
			Game.noOfCoinsLeft -= totalBetAmount;
			GUIManager.instance.UpdateGUI();
		}

		for (int i = 0; i < slotItems.Length; i++)
		{
			// The upper bound is exclusive, so symbols run 0 to 9, one per row of the pay table.
			slotItems[i].animationIndex = Random.Range(0, LineManager.symbolPays.GetLength(0));
		}
		Invoke("StopSpin", spinTime);
	}

	void StopSpin()
	{
		Game.currentGameState = GameState.isSpiningComplete;
		currentSpinWinningAmount = 0;
		string winText = "";

		for (int line = 0; line < noOfLinesSelected; line++)
		{
			int sameSymbols;
			// Pay is per coin of bet on the line: bet 10 with four of symbol 6 from the left gives
			// 10 × 25 = 250.
			int lineWin = betPerLineAmount * LineManager.instance.GetLinePay(line, out sameSymbols);
			if( lineWin > 0 )
			{
				currentSpinWinningAmount += lineWin;
				winText += "Line " + (line + 1) + " Win " + lineWin + " ";
				LineManager.instance.lineItemScripts[line].EnableLine(true);
				// Only the matching run from the left is highlighted, not the whole line.
				for (int reel = 0; reel < sameSymbols; reel++)
				{
					LineManager.instance.GetSlotItem(line, reel).GetComponent<SlotItemEffects>().Highlight(0);
				}
			}
		}

		if( GameOperations.instance.isFreeSpinEnable && currentSpinWinningAmount > 0 )
		{
			currentSpinWinningAmount *= GameOperations.instance.freeSpinMultiplier;
			Instantiate(GameOperations.instance.winMultiplierPrefab);
		}

		Game.noOfCoinsLeft += currentSpinWinningAmount;
		Game.SaveGameSettings();

		GUIManager.instance.UpdateWiningAmount();
		GUIManager.instance.UpdateGUI();
		if( winText != "" )
		{
			GUIManager.instance.ShowPerLineWinAmount(winText.Trim());
		}
		else
		{
			GUIManager.instance.ChangeLineInfoToTotalBet();
		}
		GameOperations.instance.OnSpinComplete();
		GUIManager.instance.OnSpinComplete();
	}

	internal void ResetAll()
	{
		for (int i = 0; i < LineManager.instance.lineItemScripts.Length; i++)
		{
			LineManager.instance.lineItemScripts[i].EnableLine(false);
		}
		for (int i = 0; i < slotItems.Length; i++)
		{
			slotItems[i].GetComponent<SlotItemEffects>().UnHighlight();
		}
	}
}
