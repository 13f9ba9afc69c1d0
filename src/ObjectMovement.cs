/*
 * Moves the object along its local x axis at 2 units per second and destroys it after 5 seconds.
 */
using UnityEngine;

public class ObjectMovement : MonoBehaviour {

	private float speed = 2.0f;

	// Use this for initialization
	void Start () {
	
		Destroy(gameObject, 5.0f);

	}
	
	void FixedUpdate () {
	
		transform.Translate(new Vector3(speed*Time.deltaTime, 0, 0));

	}
}
