/*
 * Stops the assigned PlayerMovement from following when a Player-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class MovementTrigger : MonoBehaviour {

	public PlayerMovement playerMovement;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{
			playerMovement.startFollowing = false;
		}
	}
}
