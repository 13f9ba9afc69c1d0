using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// MiniMission script
/// This script is put on gameobject which includes various EnemyWaves
/// It is responsible for following : 
///						1. Activating initial wave of the MiniMission
///						2. Activating new waves on basis of enemy's death
///						3. opening area on basis of mission's completion
///						4. Activate navigation controller if user hasn't completed mission
/// </summary>
public class MiniMission : MonoBehaviour
{
	/// <summary>
	/// * In Open Exterior Levels, 75% of the non-target Enemies of one enemy-wave are added on ActivationLine Entry 
	/// * This is an implementation to restrict that number in these levels.
	/// USE: change the PERCENTAGE_FOR_NON_TARGET variable properly (0 to 100) to make some enemies always present in after waves activation LINECAST 
	/// </summary>
	public const int PERCENTAGE_FOR_NON_TARGET = 75;
	public List<EnemyWave> enemyWaveList;
	public bool isEmpty;
	public bool isDialogue;
	public string Dialogue;
	public bool isBossMission;
	public AreaController areaController;
	public ZombiesController zombiesController;
	public bool showText;
	public string MiniMissionCompleteText;
	public int MissionID;
	public int NextMissionID;
	//lists for the destination positions.
	[HideInInspector]
	private List<GameObject> destinationPosList;
	[HideInInspector]
	private List<GameObject> enemyInVisiblePosList;

	public bool isToActiveOnTrigger;
	private int lastDestPosition;
	private ModeController modeController;
	public float timeToEnable;
	private float time;
	private DoorManager doorManager;

    public int[] autoOpenDoorsList;
    public int opened = 0;
    public int doorId = 1;

    public int remainingWaves;

    int lastId = -1;

	//the garbage start
    Transform[] PreviousEnemyDestinations = new Transform[4];
	Transform[] PreviousEnemyInvisible = new Transform[2];
	private int lastEnemyDestinationPosition;
	private int lastEnemyInvisiblePosition;
	private Transform lastEnemyDestination;
    //the garbage ends.
    public static int LastHitPoints;


    public GameObject nextMissionDirection;
    public GameObject firstMissionDirection;
    [HideInInspector]
    public RadarNew radarNew;
    public GameObject holesForNextMiniMission;
	void Awake()
	{
		enemyWaveList = new List<EnemyWave>();
		//for the tagets positions that are not visible
		destinationPosList = new List<GameObject>();
		enemyInVisiblePosList = new List<GameObject>();
		if(modeController == null)
		{
			modeController = FindObjectOfType(typeof(ModeController)) as ModeController;
		}
        radarNew = GameObject.FindGameObjectWithTag("Player").GetComponentInChildren<RadarNew>();

        if (doorManager == null)
        {
            doorManager = FindObjectOfType(typeof(DoorManager)) as DoorManager;
        }
        lastEnemyDestination = transform;
    }

	// Use this for initialization
	void Start() {  
        // Waves only start on their own after mission 2; a wave list still empty here means no
        // wave registered during Awake, so nothing is invoked.
        if (enemyWaveList.Count != 0 && UserPrefs.currentMissionNo > 2)
		{			
			// The short delay lets waves that register in their own Start add themselves before
			// the first one is activated.
			Invoke("startMovingZombies",0.01f);
		}

        // Mission 2 starts waves only once the gun swap flag is set; both checks can never be true
        // at once, so startMovingZombies is invoked at most once.
        if (SingeltonBase<PlayerDataController>.Instance.playerData.isGunSwape && UserPrefs.currentMissionNo == 2)
        {
            Invoke("startMovingZombies", 0.01f);
        }
    }

	//1. Register Wave, 2. UnregisterWave
	public void registerWave(EnemyWave enemWave)
	{
		enemyWaveList.Add(enemWave);
    }

	private void openifEmptyMission()
	{		
		MissionManager.isMiniMissionComplete = true;
		areaController.currentMissionID = NextMissionID;
		areaController.activeNextArea();
		zombiesController.currentMissionID = NextMissionID;
		zombiesController.activeNextArea();

		if(nextMissionDirection != null)
		{
			areaController.navigationController.currentCheckPoint = nextMissionDirection.transform;			
			areaController.navigationController.enabled = true;		
		}
	}

	void showNavigation()
	{		
    }

    public void activeOnGroundEnemies()
    {
        if(enemyWaveList.Count > 0 )
        {
            enemyWaveList[0].ActivateOnGroundZombies();
        }
    }

	//to identify if all the enemies have been killed
	public void unregisterWave(EnemyWave enemWave)
    {
        enemyWaveList.Remove(enemWave);

        // The alert fires when exactly one wave remains after a removal, so it is skipped when the
        // last two waves are removed together.
        if(enemyWaveList.Count == 1)
        {
            SingeltonBase<MenuManager>.Instance.showAlert();
        }
        // Boss missions only count down remainingWaves here; areas are opened and waves started by
        // CallZombieWaves_Boss and the boss death path instead.
        if (!isBossMission)
        {
            //open areas if mission completed
            if (isMissionCleard())
            {
                if (showText)
                {
                    SingeltonBase<MenuManager>.Instance.showText(MiniMissionCompleteText);
                    SingeltonBase<MenuManager>.Instance.HideInstructionLabelText(1.0f);
                }
                MissionManager.isMiniMissionComplete = true;
                areaController.currentMissionID = NextMissionID;
                areaController.activeNextArea();
                zombiesController.currentMissionID = NextMissionID;
                zombiesController.activeNextArea();
                if (nextMissionDirection != null 
                    && holesForNextMiniMission != null )
                {
                    holesForNextMiniMission.SetActive(true);
                }
            }
            else
            {
                // The list is not empty in this branch, so index 0 is the next registered wave and
                // it is started as soon as the previous one is removed.
                enemyWaveList[0].ActivateWave();
                MissionManager.isMiniMissionComplete = false;
            }
        }
        else
        {
            remainingWaves--;
        }
    }

    private void openDoor()
    {
        if (doorManager != null && enemyWaveList[0].doorID != -1)
        {
            doorManager.OpenDoor(enemyWaveList[0].doorID);
        }
    }

    public void CallZombieWaves_Boss()
    {
        // remainingWaves drops below the list count only after unregisterWave has decremented it;
        // resetting it to the count afterwards stops the same call from firing again until another
        // wave ends.
        if (remainingWaves < enemyWaveList.Count)
        {
            // Index 1 is used here, so the boss list needs at least two waves or this throws.
            enemyWaveList[1].ActivateWave();
            MissionManager.isMiniMissionComplete = false;
            if (doorManager != null)
            {
                StartCoroutine("openDoor_BossLevel", enemyWaveList[1].doorID);
            }

            remainingWaves = enemyWaveList.Count;
        }
    }

    IEnumerator openDoor_BossLevel(int id)
    {       
        // The door opens once the wave's timeToOpenDoor has passed.
        yield return new WaitForSeconds(enemyWaveList[1].timeToOpenDoor);
        doorManager.OpenDoor(id);
    }

    public bool isMissionCleard()
    {
        // An empty wave list counts as cleared.
        if(enemyWaveList.Count >0)
            return false;            
        return true;
    }

	public void OnTriggerEnterByController(Collider other)
	{		
		if(other.gameObject.CompareTag("Player"))
		{			
			isToActiveOnTrigger = false;
		}
	}
	
	public void OnTriggerEnterByZombiesController(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{
		}
	}
	
	public void startMovingZombies()
	{
        enemyWaveList[0].ActivateWave();
    }
	
	//registering new destination positions
	public void addDestinationPOs(GameObject pos)
	{
		destinationPosList.Add(pos);
	}
	
	//registering new invisible positions
	public void addInVisiblePos(GameObject pos)
	{
		enemyInVisiblePosList.Add(pos);
	}
	
	
	//tell if the new random destination is one of the last ones or not...
	public bool isItPreviousDestination(Transform destination)
	{
		// Empty slots in the history are null, and Equals against null is false, so an unused slot
		// never blocks a destination.
		for(int a = 0; a < PreviousEnemyDestinations.Length; a++)
		{
			if(destination.Equals(PreviousEnemyDestinations[a]))
			{
				return true;
			}
		}
		return false;
	}
	
	//tell if the new random positions is in line of sight of the player
	public bool isInlineofSightofPlayer(Transform destination)
	{
		// This rotates the destination transform itself toward the player as a side effect.
		destination.LookAt(modeController.getActivePlayer().transform);
		RaycastHit hit;
		// Visible only if the first collider on the line is the player; an unobstructed line that
		// hits nothing counts as not visible.
		if (Physics.Linecast (destination.position, modeController.getActivePlayer().transform.position, out hit)) 
		{
			if (hit.collider.gameObject.CompareTag("Player"))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}
	
	//To setup the best invisible position
	public Transform getFarthestInvisiblePosition()
	{
		// If no position is over 50 units away and unused recently, index 0 is used, so the list
		// must not be empty.
		int next = 0;
		for(int i=0; i<enemyInVisiblePosList.Count; i++)
		{   
			float dist = Vector3.Distance(enemyInVisiblePosList[i].transform.position, modeController.getActivePlayer().transform.position);
			if(dist > 50f)
			{
				if(isItPreviousInvisiblePosition(enemyInVisiblePosList[i].transform) == false)
				{
					next = i;
					break;
				}	
			}
		}
		// Ring buffer of the last two choices; the index wraps 0,1,0.
		PreviousEnemyInvisible[lastEnemyInvisiblePosition] = enemyInVisiblePosList[next].transform;
		lastEnemyInvisiblePosition++;
		lastEnemyInvisiblePosition %= PreviousEnemyInvisible.Length;
		return enemyInVisiblePosList[next].transform;		
		
	}
	
	//tells whether the selcted pos is selected last time or not.
	public bool isItPreviousInvisiblePosition(Transform destination)
	{
		for(int a = 0; a < PreviousEnemyInvisible.Length; a++)
		{
			if(destination.Equals(PreviousEnemyInvisible[a])) 
			{
				Debug.Log("isItPreviousInvisiblePosition True......");
				return true;
			}
		}				
		return false;
	}

	//To Find the best destination for the enemy to go
	public Transform getEnemyDestination(EnemyController enemyController) 
	{
		int next = 0;		
		List<GameObject> destinationList = new List<GameObject>();
		// Layer 2 is the built-in Ignore Raycast layer; OverlapSphere keeps only that layer, so
		// destination markers must sit on it.
		int layerMask = (1 << 2); // Ignore Raycast layer
		Collider[] cols = Physics.OverlapSphere(enemyController.gameObject.transform.position, 80f, layerMask);
		// Points closer than 10 units are skipped so an enemy is not sent to where it already
		// stands.
		float minDistanceFromDestination = 10f;
		for(int i=0; i< cols.Length; i++)
		{
			if(cols[i].gameObject.GetComponent<EnemyDestination>())
			{   
				float dist = Vector3.Distance(cols[i].gameObject.transform.position, enemyController.gameObject.transform.position);
				if(dist >= minDistanceFromDestination)
				{
					destinationList.Add(cols[i].gameObject);											
				}				
			}
		}
		// Fallback: widen the search to 160 units and take the first marker at least 10 away, then
		// any marker, then the first registered position.
		if(destinationList.Count <= 0)
		{
			Collider[] destinations = Physics.OverlapSphere(enemyController.gameObject.transform.position, 160f, layerMask);
			for(int i=0; i< destinations.Length; i++)
			{
				if(destinations[i].gameObject.GetComponent<EnemyDestination>())
				{   
					float dist = Vector3.Distance(destinations[i].gameObject.transform.position, enemyController.gameObject.transform.position);
					if(dist >= minDistanceFromDestination)
					{
						//return one of the destination as it is first point found.
						return destinations[i].transform;
					}
				}
			}
			for(int i=0; i< destinations.Length; i++)
			{
				if(destinations[i].gameObject.GetComponent<EnemyDestination>())
				{   
					//return one of the destination as it is first point found.
					return destinations[i].transform;
				}
			}
			return destinationPosList[0].transform;
		}
		
		bool doBreak = false;
		// Up to 2n-1 random tries to find a destination outside the last four; with n=3 that is
		// five tries. If all fail, next stays 0 and the first candidate is reused.
		for(int i=1; i<destinationList.Count*2; i++)
		{	
			int random = Random.Range(0, destinationList.Count);
			if(isItPreviousDestination(destinationList[random].transform) == false)
			{
				next = random;
				doBreak = true;
				break;
			}
		}
		// Ring buffer of four recent destinations, wrapping the index 3 back to 0.
		PreviousEnemyDestinations[lastEnemyDestinationPosition] = destinationList[next].transform;
		lastEnemyDestinationPosition++;
		lastEnemyDestinationPosition %= PreviousEnemyDestinations.Length;
		return destinationList[next].transform;
			
	}	
}
