/*
 * Holds the HUD touch colliders, addressed by index from tutorial scripts, and the crosshair
 * object.
 */
using UnityEngine;

public class UFPSControllerReferenceTaker : MonoBehaviour {

	public BoxCollider[] TouchList;
	public GameObject crossHair;

}
