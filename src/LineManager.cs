using UnityEngine;
using UnityEngine.UI;

public class LineManager : MonoBehaviour 
{
	public static LineManager instance;

	public LineItem[] lineItemScripts;		// the 25 pay lines in order

	internal bool isBonusRoundEnable = false;

	// pay of each symbol for 3, 4 and 5 of a kind from the left; the last symbol is the scatter .
	internal static readonly int[,] symbolPays = 
	{
		{ 2, 5, 10 },
		{ 2, 5, 10 },
		{ 3, 8, 15 },
		{ 3, 8, 15 },
		{ 5, 10, 25 },
		{ 5, 15, 40 },
		{ 10, 25, 60 },
		{ 15, 40, 100 },
		{ 25, 100, 250 },
		{ 5, 20, 50 }
	};

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		for (int i = 0; i < lineItemScripts.Length; i++)
		{
			lineItemScripts[i].GetComponent<Image>().color = LineColors.instance.lineColors[i];
		}
	}

	internal void ShowEabledLine( bool enable )
	{
		for (int i = 0; i < SlotManager.instance.noOfLinesSelected; i++)
		{
			lineItemScripts[i].EnableLine( enable );
		}
	}

	internal SlotItem GetSlotItem( int line, int reel )
	{
		return SlotManager.instance.slotItems[reel * 3 + lineItemScripts[line].rows[reel]];
	}

	// the same symbols on the line from the left, and their pay for one coin of bet per line .
	internal int GetLinePay( int line, out int sameSymbols )
	{
		int symbol = GetSlotItem(line, 0).animationIndex;
		sameSymbols = 1;
		while (sameSymbols < 5 && GetSlotItem(line, sameSymbols).animationIndex == symbol)
		{
			sameSymbols++;
		}
		return sameSymbols >= 3 ? symbolPays[symbol, sameSymbols - 3] : 0;
	}
}
