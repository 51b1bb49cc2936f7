/*
 * Runs free spins. A paid spin that ends with three or more scatter symbols on the reels starts
 * noOfFreeSpins free spins, each begun freeSpinDelay seconds after the last one ends; scatters go
 * uncounted during them, so a run cannot restart itself.
 */
using UnityEngine;

public class GameOperations : MonoBehaviour 
{
	public static GameOperations instance;

	public GameObject freeSpinIndicationPrefab;
	public GameObject winMultiplierPrefab;
	public int scatterSymbol = 9;
	public int noOfFreeSpins = 5;
	public int freeSpinMultiplier = 2;
	public float freeSpinDelay = 2f;

	internal bool isFreeSpinEnable;
	internal int freeSpinsLeft;

	void Awake()
	{
		instance = this;
	}

	// called by SlotManager when the reels stop .
	internal void OnSpinComplete()
	{
		if( isFreeSpinEnable )
		{
			// Counting down first means the default 5 plays five free spins: their ends leave 4,
			// 3, 2, 1, and then 0 stops the run.
			freeSpinsLeft--;
			if( freeSpinsLeft > 0 )
			{
				Invoke("FreeSpin", freeSpinDelay);
				return;
			}
			isFreeSpinEnable = false;
			FreeSpinIndicationScript.instance.DestroyFreeSpinIndication();
			return;
		}

		int scatters = 0;
		foreach (SlotItem item in SlotManager.instance.slotItems)
		{
			if( item.animationIndex == scatterSymbol )
			{
				scatters++;
			}
		}
		if( scatters >= 3 )
		{
			isFreeSpinEnable = true;
			freeSpinsLeft = noOfFreeSpins;
			Instantiate(freeSpinIndicationPrefab);
			Invoke("FreeSpin", freeSpinDelay);
		}
	}

	void FreeSpin()
	{
		GUIManager.instance.DisableAllLineOnSpinStart();
		SlotManager.instance.SpinButtonClicked();
	}
}
