using UnityEngine;

/// <summary>
/// Forwards the player's first entry into this trigger to the mini mission, then disables the
/// BoxCollider, if there is one, so the entry is reported once.
/// </summary>
public class MiniMissionZombiesController : MonoBehaviour {
	public MiniMission miniMission;
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{
			miniMission.OnTriggerEnterByZombiesController(other);
			if(GetComponent<BoxCollider>()){
				GetComponent<BoxCollider>().enabled = false;
			}
		}
	}
}
