using UnityEngine;

public class TutorialScriptGamePlay : MonoBehaviour 
{
	public static TutorialScriptGamePlay instance;

	void Awake()
	{
		instance = this;
	}

	// no tutorial moves the pay table button in this game .
	internal void ResetPayTableButtonPosition()
	{
	}

	internal void EnableTutorail()
	{
		gameObject.SetActive(true);
	}
}
