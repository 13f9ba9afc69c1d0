/*
 * Casts a ray forward from the object every frame and stores the result, which GetHitInfo returns
 * as of the latest Update.
 */
using UnityEngine;

public class PerFrameRaycast : MonoBehaviour {

	RaycastHit hitInfo ;
	Transform tr;
	
	
	void Awake()
	{
		tr = transform;
	}
	
	void Update () 
	{
		hitInfo = new RaycastHit();
		Physics.Raycast (tr.position , tr.forward, out hitInfo);
	}
	
	public RaycastHit GetHitInfo()
	{
		return hitInfo;
	}
	
}
