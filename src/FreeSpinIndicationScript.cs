/*
 * Drops a free-spin banner from three units above into a fixed spot, then lifts it away and
 * destroys it on request.
 */
using UnityEngine;

public class FreeSpinIndicationScript : MonoBehaviour {

public static FreeSpinIndicationScript instance;

	void Awake(){

		instance=this;
	}
	// Use this for initialization
	void Start () {

		// Changes iTween's shared default easing, so later tweens that rely on defaults also use
		// it.
		iTween.Defaults.easeType=iTween.EaseType.easeOutExpo;
		transform.position=new Vector3(-0.2f,1.5f,-2f);
		iTween.MoveFrom(gameObject,transform.position+new Vector3(0,3f,0),1f);

	}

	internal void DestroyFreeSpinIndication(){

		iTween.MoveTo(gameObject,transform.position+new Vector3(0,3f,0),1f);
		Destroy(gameObject,4f);
	}
	
}
