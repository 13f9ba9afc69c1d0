/*
 * Handles one checkpoint objective through its base controller's TriggerStart, Success and Failure
 * overrides. While the checkpoint is active it loops a sound, and it stops the sound on failure.
 * On the first counted success, it either turns on the next objective at once or, when the player
 * does the shooting, deploys civilians, hurdles and objects. The player-shooting path also
 * schedules displayNextObjective, which shows the next instruction and deactivates this
 * checkpoint.
 */
using UnityEngine;

public class ObjectiveAchieved : TriggerSuccessFailureController {
	
	public bool isFinalObjective;
	public bool isLevelEndObjective;
	TypeWriterScript labelWriter;
	bool isObjectiveAcived;
	public string textToDisplay;
	public string nextObjectiveTextToDisplay;
	public string textToDisplayOnStart;

	public GameObject objectiveIndicator;

	public GameObject nextObjective;
	
	public bool isZeroEnemyCheckPoint;

	public GameObject civlian;
	public GameObject hurdle;
	public GameObject [] hurdles;
	public int NoOfHurdles;
	public NextObjective nextObjec;
	public bool civlianActiveState;
	public GameObject objectToDeploay;
	public bool isTutorialPoint;

	public float timeToActivate = 4.0f;
	public bool enemyShooting;
	public bool isToSetPositionOfDeploy = true;

	public enum NextObjective {NONE,LOOK_DOWNSTAIRS,MOVE_TOWARDS_TRAIN,MOVE_DOWNSTAIRS,LOOK_ENEMY};
	// Use this for initialization
	void Start ()
	{
		// Needs an object tagged InstructionLabel that carries a TypeWriterScript;
		// displayNextObjective writes through it.
		labelWriter = GameObject.FindGameObjectWithTag("InstructionLabel").GetComponent<TypeWriterScript>();
	}

	public override void Failure ()
	{
		if (UserPrefs.isSoundEnabled) {
						if (GetComponent<AudioSource> ()) { // stop checkpoint sounds when level fails
								if (GetComponent<AudioSource> ().isPlaying) {
										GetComponent<AudioSource> ().Stop ();
								}
						}
				}
	}

	public override void Success ()
	{
		// The flag makes later Success calls do nothing, so the activations run once.
		if(!isObjectiveAcived)
		{
			// While enemies remain, a zero-enemy checkpoint returns before the flag is set, so a
			// later Success call can still complete it.
			if((isZeroEnemyCheckPoint) && (!isEnemiesCleard())){
				
				return;
			}
			isObjectiveAcived = true;

			// The objective-complete popup is shown here only for missions after 3.
			if (UserPrefs.currentMissionNo > 3) {
								SingeltonBase<MenuManager>.Instance.showObjectiveComplete (textToDisplay, true);
				
						}
			
			// for activating new Events..
			objectiveIndicator.SetActive(false);
			if(!enemyShooting)
			{
				forHumansShooting();
			}
			else
			{
				forenemyShooting();
			}
			
			if (UserPrefs.isSoundEnabled) {
				if (GetComponent<AudioSource> ()) { // stop checkpoint sounds when objective is achieved
					if (GetComponent<AudioSource> ().isPlaying) {
						GetComponent<AudioSource> ().Stop ();
					}
				}
			}
		}

	}

	public void forenemyShooting() // for those checkpoints where the enemy will take the shooting
	{
		if(nextObjective)
		{
			nextObjective.SetActive(true);
		}

	}

	public void forHumansShooting() // for those checkpoints where the active Player will take the shooting
	{
		// Invoke calls displayNextObjective by name after timeToActivate seconds (4 by default),
		// so renaming that method stops it from running.
		Invoke("displayNextObjective", timeToActivate);
		
		if(civlian)
		{
			civlian.SetActive(civlianActiveState);

			// Viewport (0.5, 0.5, 5) is the screen centre 5 units in front of the main camera. The
			// civilian takes its x and z, keeps its own height, then turns to face the active
			// player.
			Vector3 frontMiddleBottom = Camera.main.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 5));
			civlian.transform.position = new Vector3(frontMiddleBottom.x,civlian.transform.position.y,frontMiddleBottom.z);

			ModeController modeController = FindObjectOfType(typeof(ModeController)) as ModeController;
			civlian.transform.LookAt(modeController.getActivePlayer().transform);
			
			SingeltonBase<MenuManager>.Instance.releasePlayerTouches();
		}
		
		if(hurdle)
		{
			hurdle.SetActive(false);
		}
			
		// Only the first NoOfHurdles entries are cleared, so NoOfHurdles must not exceed the array
		// length.
		for(int j=0;j<NoOfHurdles;j++){
			if(hurdles[j])
			{
				hurdles[j].SetActive(false);
			}
		}

		if(objectToDeploay)
		{
			objectToDeploay.SetActive(true);

			if(isToSetPositionOfDeploy)
			{
				objectToDeploay.transform.position = SingeltonBase<WeaponController>.Instance.objectDeployPoint.transform.position;
			}
		}
	}

	public override void TriggerStart()
	{
		if (UserPrefs.isSoundEnabled) {
						if (GetComponent<AudioSource> ()) { // play checkpoint sounds in a loop
								if (!GetComponent<AudioSource> ().isPlaying) {
										GetComponent<AudioSource> ().Play ();
										GetComponent<AudioSource> ().loop = true;
								}
						}
				}
	}
	
	void checkForLevelCompleteion()
	{
		
	}
	
	void LevelEndDialog()
	{
		if (isLevelEndObjective) {
			GameObject.Find ("MissionManager").GetComponent<MissionManager> ().waitBeforeCompleteMission ();
		}
	}
	
	bool isEnemiesCleard()
	{
		// The checkpoint counts as cleared when kills reach or pass the total; for example, 10 to
		// kill and 10 killed gives 0.
		if(MissionManager.currentMission.TotalEnemiesToKill-MissionManager.currentMission.enemyKilled<=0)
		{
			return true;
		}
		return false;
	}
	
	void displayNextObjective()
	{
		if(nextObjective)
		{
			nextObjective.SetActive(true);
		}

		// An empty string skips the instruction text.
		if(!nextObjectiveTextToDisplay.Equals(string.Empty))
		{
			labelWriter.displayInstruction(nextObjectiveTextToDisplay);
			labelWriter.HideText(4f);
			if(labelWriter)labelWriter.enabled = true;
		}
		
		if(nextObjective)
		{
			SingeltonBase<MenuManager>.Instance.showObjectiveComplete(nextObjectiveTextToDisplay,false);
		}
		
		gameObject.SetActive(false);
	}
	
}
