/*
 * Handles the coin store's buttons, each playing the tap sound first, and passes purchases and
 * restores to InAppManager. instance points to the store only while it is enabled, so it is null
 * when no store is shown.
 */
using UnityEngine;

public class StoreScreen : MonoBehaviour 
{
	public static StoreScreen instance;

	void OnEnable()
	{
		instance = this;
	}

	void OnDisable()
	{
		instance = null;
	}

	// pack 1 to 5, set on each coin pack button .
	public void OnCoinPackButtonClicked( int pack )
	{
		SoundFxManager.instance.buttonTapSound.Play();

		string[] packs = { InAppManager.Ins.coinPack1IAPIdentifier, InAppManager.Ins.coinPack2IAPIdentifier, InAppManager.Ins.coinPack3IAPIdentifier,
			InAppManager.Ins.coinPack4IAPIdentifier, InAppManager.Ins.coinPack5IAPIdentifier };
		InAppManager.Ins.PurchaseProduct( packs[pack - 1] );
	}

	public void OnRestoreButtonClicked()
	{
		SoundFxManager.instance.buttonTapSound.Play();
		InAppManager.Ins.RestorePurchases();
	}

	public void OnCloseButtonClicked()
	{
		SoundFxManager.instance.buttonTapSound.Play();
		gameObject.SetActive(false);
	}
}
