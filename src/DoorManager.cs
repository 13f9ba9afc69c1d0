/*
 * Maps door ids to their DoorControllers and opens or closes doors by id. Controllers register
 * themselves after Awake sets Instance. In test mode, every door registered so far is opened ten
 * seconds after Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class DoorManager : MonoBehaviour
{

    public static DoorManager Instance;
    private Dictionary<string, DoorController> doorsMap = new Dictionary<string, DoorController>();
    private string DoorsKey = "Doors_key_";
    public bool isTestMode;

    public void RegistarDoorController(DoorController doorController)
    {
        // Keys are "Doors_key_" followed by the id, so id 3 becomes "Doors_key_3"; a repeated id
        // is ignored and the first controller stays.
        if (!doorsMap.ContainsKey(DoorsKey + doorController.doorID))
        {
            doorsMap.Add(DoorsKey + doorController.doorID, doorController);
        }
    }

	void Awake () {
        Instance = this;

        if (isTestMode)
        {
            // Only doors registered by the time this fires are opened.
            Invoke("openAllDoors", 10);
        }       
	}

    private void openAllDoors()
    {
        foreach (KeyValuePair<string, DoorController> keyValue in doorsMap)
        {
            OpenDoor(keyValue.Value.doorID);
        }  
    }

    public void OpenDoor(int doorId)
    {
        DoorController doorController = null;
        // An unknown id leaves doorController null, so the call does nothing.
        doorsMap.TryGetValue(DoorsKey + doorId, out doorController);

        if (doorController)
        {
            doorController.openDoor();
        }
    }

    public void CloseDoor(int doorId)
    {
        DoorController doorController = null;
        doorsMap.TryGetValue(DoorsKey + doorId, out doorController);

        if (doorController)
        {
            doorController.closeDoor();
        }
    }
}
