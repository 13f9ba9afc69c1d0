/*
 * Enables the trigger box of the mini mission numbered currentMissionID, counted from 1; in
 * mission 2 it also activates that mini mission's ground enemies.
 */
using UnityEngine;

public class ZombiesController : MonoBehaviour {

[HideInInspector] public int currentMissionID;
[HideInInspector] public GameObject currentMission;

public BoxCollider[] MiniMissions;


	// Use this for initialization
	void Start ()
	{			
	}

	public void activeNextArea()
	{
		// IDs 1 to Length map to indices 0 to Length-1; an ID of zero would index -1 and throw.
		if(currentMissionID<=MiniMissions.Length)
		{
			MiniMissions[currentMissionID-1].enabled=true;

			MiniMission mMission = MiniMissions[currentMissionID-1].gameObject.GetComponentInParent<MiniMission>();

			if(UserPrefs.currentMissionNo == 2 && mMission)
			{
				mMission.activeOnGroundEnemies();
			}

		}
	}
}
