using UnityEngine;

public class TutorialScriptGamePlay : MonoBehaviour 
{
	public static TutorialScriptGamePlay instance;

	public GameObject payTableButton;
	private Vector3 payTableButtonPosition;

	void Awake()
	{
		instance = this;
		payTableButtonPosition = payTableButton.transform.localPosition;
	}

	internal void ResetPayTableButtonPosition()
	{
		payTableButton.transform.localPosition = payTableButtonPosition;
	}

	internal void EnableTutorail()
	{
		gameObject.SetActive(true);
	}
}
