using UnityEngine;

public class LineItem : MonoBehaviour 
{
	public int[] rows;		// the row this line takes on each of the 5 reels

	internal void EnableLine( bool enable )
	{
		gameObject.SetActive( enable );
	}
}
