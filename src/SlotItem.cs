using UnityEngine;

public class SlotItem : MonoBehaviour 
{
	public AudioClip[] audios;			// a sound for each symbol

	internal int animationIndex;		// the symbol shown
}
