/*
 * Shows a theme-selection menu. When enabled, it marks theme 1 as unlocked, then shows or hides
 * each theme button's lock image and sets whether the button can be clicked, using a global flag
 * or a saved per-theme key. Pressing a button takes the theme number from the button's name, sets
 * the current theme and loads the game scene a second later.
 */
using UnityEngine;

public class MainScreen_New : MonoBehaviour 
{
	float ButtonDelay = 0.5f;
	[SerializeField] Transform[] MyThemeObjects;

	void OnEnable () 
	{
		PlayerPrefs.SetInt("Is Theme Unlocked 1", 1);
		for(int i = 0; i < MyThemeObjects.Length ; i++)
		{
			// Array index i reads the key numbered i+1. Index 0 reads key 1, which the previous
			// line sets, so the first button is always unlocked.
			if(Game.isAllThemeUnlocked == 1 || PlayerPrefs.GetInt("Is Theme Unlocked " + (i+1) ) == 1)
			{
				MyThemeObjects[i].Find("img_lock").gameObject.SetActive( false );
				MyThemeObjects[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
			}
			else
			{
				MyThemeObjects[i].Find("img_lock").gameObject.SetActive( true );
				MyThemeObjects[i].GetComponent<UnityEngine.UI.Button>().interactable = false;
			}
		}
	}
		
	public void OnThemeButtonPressed( Transform ThemeButton)
	{
		int themeIndex = -1;
		// Reads the third '_'-separated part of the button name, so names need at least three
		// parts or indexing throws.
		if(int.TryParse( ThemeButton.name.Split('_')[2], out themeIndex ))
		{
			iTween.PunchScale(ThemeButton.gameObject, new Vector3(0.2f , 0.2f, 0.2f ), 1.0f );
			SoundFxManager.instance.buttonTapSound.Play();
			// A name such as "a_b_3" yields "3", which Enum.Parse maps to the Themes member whose
			// value is 3.
			Game.currentTheme = (Themes) System.Enum.Parse( typeof(Themes), themeIndex.ToString() );
			// The one-second delay matches the punch-scale duration, so the animation finishes
			// before the scene changes.
			Invoke("_PlayButtonClicked", 1.0f );
		}
	}
	void _PlayButtonClicked()
	{
		Application.LoadLevel("Game Play");
	}
	void OnGetFreeCoinsButtonPressed()
	{
	}
	void OnPayTableButtonPressed()
	{
	}
	void OnBuyButtonPressed()
	{

	}
		
	void OnLobbyButtonPresssed()
	{
		
	}
}
