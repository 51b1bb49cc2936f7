/*
 * Spins the object about its local z axis at speed degrees per second.
 */
using UnityEngine;

public class RayRotationScript : MonoBehaviour {

    public float speed = 120;
	void Start () {
        
	}
	
	void FixedUpdate () {
        transform.Rotate(Vector3.forward * speed * Time.deltaTime, Space.Self);
	}
}
