using UnityEngine;

/// <summary>
/// Opens the level's areas one by one as mini missions are cleared, and points the navigation arrow at the
/// area just opened. Twin of ZombiesController, which enables the next mini mission's trigger with the same
/// id.
/// </summary>
public class AreaController : MonoBehaviour {

	[HideInInspector] public int currentMissionID;

	public NavigationController navigationController;

	public GameObject[] Areas;

	public void activeNextArea()
	{
		// currentMissionID is 1-based like ZombiesController's: mini mission n opens Areas[n-1]; an id past
		// the last area (the last mini mission) opens nothing.
		if(currentMissionID<=Areas.Length)
		{
			Areas[currentMissionID-1].SetActive(true);

			navigationController.setCurrentCheckPoint(Areas[currentMissionID-1].transform);
			navigationController.enabled = true;
		}
	}
}
