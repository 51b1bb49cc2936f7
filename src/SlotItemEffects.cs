/*
 * Plays a slot item's highlight: it picks the clip from the SlotItem's audios at its
 * animationIndex, then runs an iTween scale effect on this object. UnHighlight clears the
 * isHighlighting flag and cancels any pending DoAnimation invoke.
 */
using UnityEngine;

public class SlotItemEffects : MonoBehaviour {

	public SlotItem mySlotItemScript;

	internal bool isHighlighting;
	void Start () {

	}
	/// <summary>
	/// effect 0 punches the scale, 1 grows from zero width, 2 from zero height; other values get only
	/// the sound.
	/// </summary>
	internal void Highlight(int effect)
	{
		isHighlighting = true;

		int index = mySlotItemScript.animationIndex;
		// An index past the end of audios skips the sound but still runs the effect.
		if (index < mySlotItemScript.audios.Length)
		{
			mySlotItemScript.GetComponent<AudioSource>().clip = mySlotItemScript.audios[index];
			mySlotItemScript.GetComponent<AudioSource>().Play();
		}

		if (effect == 0)
		{
			// Each branch sets iTween's shared default ease just before its call, since other
			// scripts such as the pay table also change that default.
			iTween.Defaults.easeType = iTween.EaseType.easeInExpo;
			iTween.PunchScale(gameObject, new Vector3(0.2f, 0.2f, 0.2f), 2f);
		}
		else if (effect == 1)
		{
			iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;
			iTween.ScaleFrom(gameObject, new Vector3(0, transform.localScale.y, transform.localScale.z), 1f);
		}
		else if (effect == 2)
		{
			iTween.Defaults.easeType = iTween.EaseType.easeOutExpo;
			iTween.ScaleFrom(gameObject, new Vector3(transform.localScale.x,0, transform.localScale.z), 1f);
		}

	}
	void DoAnimation()
	{
		iTween.Defaults.easeType = iTween.EaseType.linear;
		iTween.RotateFrom (gameObject, new Vector3 (0, 90, 0), 0.5f);
	}
	internal void UnHighlight()
	{
		CancelInvoke ("DoAnimation");
		isHighlighting = false;
	}
}
