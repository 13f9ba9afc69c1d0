/*
 * At scene start, resets head-shot and aim state, then has the persistent MissionManager build and
 * load the current mission, in that order.
 */
using UnityEngine;

public class MissionSpawning : MonoBehaviour
{
    void Awake()
    {
        UserPrefs.zombiesHeadShot = 0;
        SoldierCameraCS.aim = false;
        GameObject.Find("MissionManager").GetComponent<MissionManager>().initializeCurrentMission();
        GameObject.Find("MissionManager").GetComponent<MissionManager>().LoadMission();
        
    }

    void Update()
    {

    }
}
