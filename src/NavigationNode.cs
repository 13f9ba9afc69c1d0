/*
 * Holds a node transform and a last-node flag; when a collider tagged ActivePlayer enters its
 * trigger, it looks up the scene's NavigationController.
 */
using UnityEngine;

public class NavigationNode : MonoBehaviour {

	public Transform node;
	public bool isLastNode;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("ActivePlayer"))
		{
			NavigationController navigation = FindObjectOfType(typeof(NavigationController)) as NavigationController;

		}
	}
}
