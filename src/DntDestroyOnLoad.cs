using UnityEngine;

public class DntDestroyOnLoad : MonoBehaviour 
{
	/// <summary>
	/// This only takes effect on a root game object, which then persists across scene loads.
	/// </summary>
	void Awake() 
	{
		// don't destory bw scenes.
		DontDestroyOnLoad(gameObject);
	}
}
