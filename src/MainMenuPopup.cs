/*
 * Shows a locked-theme message: credit fills {0} in textFormat, the first child is shrunk to zero,
 * the popup is activated, and the child scales back to full size over half a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuPopup : MonoBehaviour 
{
	public string textFormat = "Reach {0} credit to unlock this theme";

	public Text textPopup;
	public void ShowPopup(int credit)
	{
		textPopup.text = string.Format (textFormat, credit);

		//Make a popup
		transform.GetChild (0).localScale = Vector3.zero;

		gameObject.SetActive (true);

		iTween.ScaleTo (transform.GetChild (0).gameObject, Vector3.one, 0.5f);
	}
}
