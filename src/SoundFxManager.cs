/*
 * Shares the tap, popup and max-line sounds through instance, which Awake sets.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour 
{
	public static SoundFxManager instance;

	public AudioSource buttonTapSound;
	public AudioSource specialPopupSound;
	public AudioSource MaxLineButtonSound;

	void Awake()
	{
		instance = this;
	}
}
