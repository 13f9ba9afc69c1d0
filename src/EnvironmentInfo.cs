/*
 * Fills an environment card: its name comes from UserPrefs.environments at the one-based envID,
 * and for every environment but the first, setStatus shows how many more levels unlock it or hides
 * the lock widgets.
 */
using UnityEngine;

public class EnvironmentInfo : MonoBehaviour {
	public GameObject envName;
	public int envID;
	public GameObject NoOflevelsToUnlock;
	public GameObject levelsToUnlock;
	public GameObject unlockSprite;
	void Start () {
		envName.GetComponent<UILabel>().text = UserPrefs.environments[envID-1];
		setStatus();
	}

	public void setStatus(){
		if (envID != 1) {
			// Needing 10 levels with 7 played shows 3; at 0 or less, or with unlock-all set, all
			// three lock widgets are hidden.
			if (UserPrefs.UnlockEnvLevelsCount [envID - 1] - UserPrefs.totalLevelsPlayed <= 0||UserPrefs.isUnlockAll) {
				unlockSprite.SetActive(false);
				NoOflevelsToUnlock.SetActive(false);
				levelsToUnlock.SetActive(false);
			} else {
				levelsToUnlock.GetComponent<UILabel> ().text = (UserPrefs.UnlockEnvLevelsCount [envID - 1] - UserPrefs.totalLevelsPlayed) + string.Empty;
				NoOflevelsToUnlock.GetComponent<UILabel> ().text = "levels to go";
			}
			
		}
	}

	void Update () {
	
	}
}
