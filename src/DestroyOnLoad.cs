/*
 * Removes its own game object as soon as it wakes.
 */
using UnityEngine;

public class DestroyOnLoad : MonoBehaviour
{
	void Awake() 
	{
		// destory
		Destroy(gameObject);
	}
}
