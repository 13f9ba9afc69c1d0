/*
 * Hides this object 0.1 seconds after Start unless UserPrefs.currentMissionNo is 25 or more.
 */
using UnityEngine;

public class ManageBlackOut : MonoBehaviour {

    public float blackOutStartTime = 5;

	// Use this for initialization
	void Start () {
        Invoke("DismissBlack", 0.1f);
	}

    void DismissBlack()
    {
        if(UserPrefs.currentMissionNo < 25)
            this.gameObject.SetActive(false);
    }
}
