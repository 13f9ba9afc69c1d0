/*
 * Destroys its GameObject time seconds after Start.
 */
using UnityEngine;

public class SelfDestructor : MonoBehaviour {

	public float time = 2;
	void Start () {
		Destroy(gameObject,time );
	}
	
}
