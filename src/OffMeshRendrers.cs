/*
 * Hides the object at start by disabling its own renderer and every renderer below it;
 * GetComponentsInChildren also returns the object's own renderer.
 */
using UnityEngine;

public class OffMeshRendrers : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if(GetComponent<Renderer>())
		{
			GetComponent<Renderer>().enabled = false;
		}
		
		Renderer[] r = gameObject.GetComponentsInChildren<Renderer>();
		if(r != null)
		{
			for(int i = 0; i < r.Length; i ++)
			{
					r[i].enabled = false;
			}
		}
	}
}
