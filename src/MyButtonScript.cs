/*
 * Forwards a click as OnButtonClicked to this object's scripts while isInteractable is set.
 */
using UnityEngine;

public class MyButtonScript : MonoBehaviour 
{
	public bool isInteractable = true;

	void OnMouseUpAsButton()
	{
		if( isInteractable )
		{
			SendMessage("OnButtonClicked");
		}
	}
}
