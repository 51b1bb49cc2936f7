using UnityEngine;

public class LineColors : MonoBehaviour {

public static LineColors instance;
	public Color[] lineColors; //Line colors for pay lines display

	void Awake(){
	
		// Set in Awake so other scripts can read it in Start.
		instance=this;
	}

	void Start(){

	}

}
