/*
 * Counts a Text's number toward a target. Scroll reuses or adds this component and restarts it;
 * Update waits out the delay, writes the truncated linear value, and at the end writes the exact
 * target and disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollTextScript : MonoBehaviour 
{
	private Text myText;
	private int fromValue;
	private int toValue;
	private float scrollTime;
	private float delayTime;
	private float elapsedTime;

	// counts the text's number from "from" to "to" over "time" seconds, after "delay" seconds.
	internal static void Scroll( Text text, int from, int to, float time, float delay )
	{
		ScrollTextScript scroll = text.GetComponent<ScrollTextScript>();
		if( scroll == null )
		{
			scroll = text.gameObject.AddComponent<ScrollTextScript>();
		}

		scroll.myText = text;
		scroll.fromValue = from;
		scroll.toValue = to;
		scroll.scrollTime = time;
		scroll.delayTime = delay;
		scroll.elapsedTime = 0;
		scroll.enabled = true;
	}

	void Update()
	{
		elapsedTime += Time.deltaTime;
		if( elapsedTime < delayTime )
		{
			return;
		}

		float progress = (elapsedTime - delayTime) / scrollTime;
		if( progress >= 1 )
		{
			myText.text = toValue.ToString();
			enabled = false;
			return;
		}
		// From 100 to 200 over 2 s, 0.5 s past the delay shows (int)(100 + 100 × 0.25) = 125.
		myText.text = ((int)(fromValue + (toValue - fromValue) * progress)).ToString();
	}
}
