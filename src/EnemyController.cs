/*
 * Drives one enemy. Awake builds its animation wrapper, NavMeshAgent link and health, and Start
 * applies sound, damage, the starting state and alert ranges through initialize. Behaviour lives
 * in separate EnemyState components that setState adds and starts. FixedUpdate handles revive and
 * game-over overrides, the periodic switch into ATTACK, and scripted falls, rises and push-backs.
 * Hits arrive through getHit or getExplosionHit, which store the damage in the shared static
 * DISTANCE_BASE_GUN_DAMAGE, pick a ragdoll bone and run a BulletHit component; setDeadForce later
 * uses that bone and the hit flags. Sound cooldowns and the attack-mode flag are static, so all
 * enemies share them.
 */
using UnityEngine;
using CharacterAnimationController;

public class EnemyController : MonoBehaviour
{
	public EnemyEnums.Name name;
	public EnemyEnums.Type enemyType;
	public EnemyEnums.MoveType moveType;
	public float waitTimeAfterAttack = 2f;
	public float waitTimeAfterGetHit = 1f;
	public float hitAnimSpeed = 1f;
	public float idleAnimSpeed = 0.5f;
	public float animationSpeed = 1f;
	public float attackAnimSpeed = 1f;
	public float runningAnimationSpeed = 1f;
	public float walkingAnimationSpeed = 1f;
	public ICharacterAnimationController AnimController;
	public GameObject ragdoll;
	public GameObject Bones;
	public GameObject[] Meshes;
	/// <summary>
	/// Ragdoll bodies indexed by hit area: 0 head, 1 spine, 2 right leg, 3 left leg. getHit reads
	/// index 3, so at least four entries are needed.
	/// </summary>
	public Rigidbody[] boneTags;
	private Rigidbody hitPoint;
	private Ray ray;
	private RaycastHit hit;
	private bool isExplosionHit;
	public bool isLeg;
	public bool isCrawling;
	public bool isBoss;
	public EnemyEnums.States State;
	[HideInInspector]
	public EnemyState CurrentState;
	/// <summary>
	/// Seconds between the forced ATTACK checks in FixedUpdate.
	/// </summary>
	private float waitTime = 1.5f;
	public EnemyEnums.Damage DamageType;
	[HideInInspector]
	public float damage;
	public float EnemyAttackDistance = 7f;
	public float downSpeed = 2.5f;
	private float invisbleDistance = 85f;
	public bool isInVisibleDistance = true;
	private bool rotationSelected;
	[HideInInspector]
	public bool isOptionalDino = true;
	private float VenomY;
	public EnemyEnums.Health healthType;
    [HideInInspector]
	public bool isDead = false;
    [HideInInspector]
	public EnemyHealthManager health ;
	/// <summary>
	/// Set in Awake from the final health: with 100 health, quaterlyHealthFactor is 25 and
	/// quaterlyHealth is 75, which is health less one quarter.
	/// </summary>
	public float quaterlyHealth, quaterlyHealthFactor;
    public bool isWaitAfterHit;
	public EnemyEnums.HitType hitType;
	public float DamageInvokeTime;
	public bool isDoubleAttack;
    [HideInInspector]
	public int TargetKillPoints = 2000;
    public EnemyEnums.HitIndicatorType hitIndicatorType;

    [HideInInspector]
	public int randomNumber;
    [HideInInspector]
	public float invokeTime;
    [HideInInspector]
	public Vector3 TargetPosition;
	[HideInInspector]
	public bool isMoveBack;
	[HideInInspector]
	public bool isStepBackHit;
	[HideInInspector]
	public bool hasRoared;

	private Transform lastDestination;
	/// <summary>
	/// Static, so one flag serves every enemy. Each enemy's Awake resets it to false, and
	/// resPawnenemy clears it when this enemy was in attack mode.
	/// </summary>
	public static bool IS_SOME_ONE_IN_ATTACK_MODE;
	public GameObject enemyRaycastPoint;
	[HideInInspector]
	public float LastTimeDestinationCheck;
    
    [HideInInspector]
	public NavMeshAgent Agent;
    [HideInInspector]
	public Transform Destination;
    [HideInInspector]
	public EnemyWave enemyWave;
    [HideInInspector]
	public ModeController modeController;
	public float runningSpeed;
	public float walkingSpeed;
	private float lastTimeCheckIfInRange;
    [HideInInspector]
	public bool isActive;
	public GameObject weaponThrowObject;
	public GameObject weaponThrowPivotPoint;
	public bool isBossThroughObject;
	[HideInInspector]
	public bool hasRevived;
    [HideInInspector]
	public Animator dinoAnimator;
	private float lastTimeEscapeChacek;
	private bool isGroundDisabled;
    private SkinnedMeshRenderer[] bodyRendrer;
	private bool isGroundMovementEnabled = false;
	public bool isFallingDown;
	public bool isApearingFromGround; 
    [HideInInspector]
	public bool moveDownStart;
    [HideInInspector]
	public bool moveUpOnStart;
	/// <summary>
	/// Static cooldown stamps shared by every enemy. For example, only one moan can play per 4 s
	/// across the whole scene, whichever enemy asks.
	/// </summary>
	private static float lastMoanTime;
	private static float lastDeathTime;
	private static float attackTime;
	private static float hitTime;
	public AudioClip hitSound;
	public AudioClip deathSound;
	public AudioClip attackSound;
	public AudioClip moanSound;
	public AudioClip roar;
	public AudioClip stepSound;
	private bool isHeadShot;
	public AudioSource soundSource;
	public AudioClip[] gruntSound;
	public AnimatorOverrideController[] controllers;
	private float alertRange;
	private float bulletAlertRange;
	[HideInInspector]
	public bool attackBytail = false;
	[HideInInspector]
	public bool isTargetDino;
	[HideInInspector] public GameObject targetPoint;
	[HideInInspector] public EnemyEnums.AnimationType animType;
	//For EventLevels
	[HideInInspector]
	public GameObject activatorPoint;
	[HideInInspector]
	public float speedAdjustmentTime;
	[HideInInspector]
	public EnemyEnums.AlertRange alertRangeType;
	[HideInInspector] public bool isInAttackMode;

	[HideInInspector]
	public bool isObjectiveDino;
	[HideInInspector] public EnemyEnums.BulletAlertRange bulletAlertRangeType;

	[HideInInspector]
	public bool isOnGroundActive;
	public GameObject bossparticleeffect;
	public GameObject bossWeapon;
	public GameObject venomParticle;
	[HideInInspector]
	public bool isRegisterdInRadar;
	[HideInInspector]
	public bool isVisible;
	/// <summary>
	/// Damage of the latest hit, shared by all enemies. getHit and getExplosionHit overwrite it
	/// before running BulletHit, and EnemyHealthManager.subtractHealth reads it.
	/// </summary>
	public static float DISTANCE_BASE_GUN_DAMAGE = 0;

	void Awake()
	{
		IS_SOME_ONE_IN_ATTACK_MODE = false;
		lastDestination = transform;
		isDead = false;
		AnimController = new EnemyAnimController();
		dinoAnimator = gameObject.GetComponent<Animator>();
		bodyRendrer = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
		// The wrapper is created in Awake so that any state component can call animate once Awake
		// has run.
		AnimController.initialize (dinoAnimator,animationSpeed);
		Agent = gameObject.GetComponent<NavMeshAgent>();
		modeController = FindObjectOfType(typeof(ModeController)) as ModeController;
		health = new EnemyHealthManager ();
		health.setHealth (healthType);
		quaterlyHealthFactor = health.health / 4;
		quaterlyHealth = health.health - quaterlyHealthFactor;
		randomNumber = 1;
		// The agent halts at attack distance (7 by default) from its destination.
		Agent.stoppingDistance = EnemyAttackDistance;
	}

	public void PlayMoanSound()
	{
		if (Time.time > lastMoanTime + 4f) {
			lastMoanTime = Time.time;
            if (UserPrefs.isSoundEnabled)
			   soundSource.PlayOneShot(moanSound);
		}
	}
	//Death Audio call here
	public void PlayDeathSound()
	{
		if (Time.time > lastDeathTime + 2f) {
			lastDeathTime = Time.time;
            if (UserPrefs.isSoundEnabled)
			soundSource.PlayOneShot(deathSound);
		}
	}
	//Attack Audio call here
	public void PlayAttackSound()
	{
        if (Time.time > attackTime +1.5f) {
            attackTime = Time.time;
            if (UserPrefs.isSoundEnabled)
            soundSource.PlayOneShot(attackSound);
        }
	}
	//Hit Audio call here
	public void PlayHitSound()
	{
		if (Time.time > hitTime + 1.5f) {
			hitTime = Time.time;
            if (UserPrefs.isSoundEnabled)
            soundSource.PlayOneShot (hitSound);
		}
	}
		

	// Use this for initialization
	void Start ()
	{
        // Muting follows the user setting at spawn; isInAlertRange resyncs it on each periodic
        // check.
        if (!UserPrefs.isSoundEnabled)
        {
            soundSource.mute = true;
        }
        else
        {
            soundSource.mute = false;
        }
		lastTimeCheckIfInRange = Time.time;
		initialize ();
		transform.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		if (venomParticle) {
			VenomY = venomParticle.transform.localRotation.y;
		}
		if (controllers.Length > 0) {
			// With two int arguments Random.Range excludes the upper bound, so the index runs from
			// 0 to Length - 1; three controllers give 0, 1 or 2.
			int randomController = (int)Mathf.Floor (Random.Range (0, controllers.Length));
			dinoAnimator.runtimeAnimatorController = controllers [randomController];
		}

	}

	void FixedUpdate()
	{
		//If in rescue mode.
		if (MissionEndMenuManager.isRevivePlayer) {
			dinoAnimator.enabled = true;
			if (!hasRevived && isActive && !isBoss) {
				health.health = 0;
				gameObject.AddComponent<BulletHit> ();
				gameObject.GetComponent<BulletHit> ().execute (gameObject);
				hasRevived = true;
			}
		}
		//If Game Over. Stop all the enemy movements
		if (GameManager.isGameOver) {
			Agent.speed = 0;
			Agent.enabled = false;
			dinoAnimator.enabled = false;
			return;
		}
		// Only active enemies are checked. With waitTime 1.5, an enemy last checked at 10 s is
		// checked again from 11.5 s.
		if (Time.time >= lastTimeCheckIfInRange + waitTime && isActive) {
			isInAlertRange ();
		}
		if (isGroundMovementEnabled) {
			transform.Translate(Vector3.down * Time.deltaTime * downSpeed);
		}
		// While falling, the body is made non-kinematic and moved down at downSpeed;
		// OnCollisionEnter ends the fall on a Floor contact.
		if (isFallingDown) {
			transform.GetComponent<Rigidbody> ().isKinematic = false;
			transform.Translate (Vector3.down * Time.deltaTime * downSpeed);
		}
		if (isApearingFromGround) {
			transform.GetComponent<Rigidbody> ().isKinematic = false;
			// The enemy rises 2 units per second until y reaches 0, then activeEnemy is scheduled
			// 1.2 s later. Clearing the flag first stops the call from being scheduled again on
			// later frames.
			if (transform.position.y < 0) {
				transform.Translate (Vector3.up * Time.deltaTime * 2f);
			}
			if (transform.position.y >= 0) {
				isApearingFromGround = false;
				Invoke ("activeEnemy",1.2f);
			}
		}
		if (isMoveBack) {
			// Slides toward TargetPosition at 1.1 units per second, stopping on it without
			// overshooting.
			float speed = 1.1f * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, TargetPosition, speed);
		}
	}

	public void PlayCeilingAnimation()
	{
	}

	public void PlayApearGroundAnimation()
	{
		
	}

	void OnCollisionEnter(Collision other){
		// Landing on Floor ends a fall: the landing animation plays, the agent is re-enabled and
		// activeEnemy follows 1.3 s later.
		if (other.gameObject.CompareTag ("Floor") && isFallingDown) {
			isFallingDown = false;
			AnimController.doFallOnGround (1.2f);
			Agent.enabled = true;
			Invoke ("activeEnemy", 1.3f);
		}
		// isGroundDisabled makes the rise-from-ground animation play only on the first Floor
		// contact.
		if (other.gameObject.CompareTag ("Floor") && isApearingFromGround && !isGroundDisabled) {
			isGroundDisabled = true;
			AnimController.doFromGround (animationSpeed);
		}
		// Touching Roof while falling slows the drop to 0.1 units per second for 2 s, after which
		// increaseSpeed raises it to 8. The first mesh, which EnemySelfCreator hides for drop
		// spawns, is shown here.
		if (other.gameObject.CompareTag ("Roof") && isFallingDown && !isGroundDisabled) {
			downSpeed = 0.1f;
			isGroundDisabled = true;
			Invoke ("increaseSpeed", 2f);
			AnimController.doFallDown (animationSpeed);
			Meshes [0].SetActive (true);
		}
	}

	void increaseSpeed(){
		downSpeed = 8f;
	}

	/// <summary>
	/// Marks the enemy active, which lets FixedUpdate run the periodic ATTACK switch, and makes the
	/// body kinematic again.
	/// </summary>
	void activeEnemy()
	{
		isActive = true;
		transform.GetComponent<Rigidbody> ().isKinematic = true;
	}

	/// <summary>
	/// Called from Start. The agent is left disabled with zero speed, then damage, the starting
	/// State and both alert ranges are set in that order.
	/// </summary>
	void initialize()
	{
		Agent.enabled = false;
		Agent.speed = 0f;
		setDamage ();
		setState (State);
		setAlertRange ();
		setBulletAlertRange ();
	}

	public void showVenomParticleEffect()
	{
		if (venomParticle) {
			// The venom effect is turned toward the active player almost at once (0.01 s, ignoring
			// time scale) before it is shown.
			iTween.LookTo (venomParticle, iTween.Hash ("looktarget", modeController.getActivePlayer ().transform.position, "time", 0.01, "ignoretimescale", true));
			venomParticle.transform.localRotation = Quaternion.Euler (new Vector3 (venomParticle.transform.localRotation.x, VenomY, venomParticle.transform.localRotation.z));
			venomParticle.SetActive (true);
		}
	}

	public void isInAlertRange()
	{
		// Dead enemies are left alone. Otherwise the mute setting is resynced and any other state
		// is replaced by ATTACK.
		if (State == EnemyEnums.States.DEAD)
			return;
        if (!UserPrefs.isSoundEnabled)
        {
            soundSource.mute = true;
        }
        else
        {
            soundSource.mute = false;
        }
		if (State != EnemyEnums.States.ATTACK) {
			setState (EnemyEnums.States.ATTACK);
		}
		// Resetting the stamp restarts the waitTime countdown in FixedUpdate.
		lastTimeCheckIfInRange = Time.time;
	}

	public void setEscapeScenerio()
	{
		// At most once per 8 s, EscapeEnemy is called on every other living enemy within 30 units
		// of this one.
		if(Time.time > lastTimeEscapeChacek + 8f){
		lastTimeEscapeChacek = Time.time;
		float range = 30f;
		EnemyController[] enemyList = FindObjectsOfType (typeof(EnemyController)) as EnemyController[];
			for(int i=0;i<enemyList.Length;i++){
				if(enemyList[i] !=null){
					float distance = Vector3.Distance (enemyList [i].transform.position, transform.position);
					EnemyController secondEnemy = enemyList [i].GetComponent<EnemyController> ();
					if (distance < range && !secondEnemy.isDead &&  secondEnemy != this)
					if (secondEnemy != this) {
						secondEnemy.EscapeEnemy();
					}
				}
			}
		}
	}

	/// <summary>
	/// Releases the shared attack flag if this enemy held it. Eight seconds later the downward sink
	/// in FixedUpdate starts, and respawnAtPoint is called at 15 s.
	/// </summary>
	public void resPawnenemy(){
		if (isInAttackMode) {
			IS_SOME_ONE_IN_ATTACK_MODE = false;
		}
		Invoke ("enableMovement",8f);
		Invoke ("respawnAtPoint",15f);
	}

	void enableMovement()
	{
		isGroundMovementEnabled = true;
	}

	public void setCurrent(EnemyState state)
	{
		CurrentState = state;
	}

	public void destroyStateScript(string scriptName)
	{
		// Looks the component up by type name, for example "MoveAround", and does nothing when
		// none is attached.
		if (gameObject.GetComponent (scriptName))
			Destroy (gameObject.GetComponent (scriptName));
	}

	public void setDamage()
	{
		// Mission 3 gives a modifier of 1.5 and damage 6, mission 7 gives 2 and 8, and mission 15
		// gives 2.5 and 10. Missions 10, 20 and above reach the last branch and get 2, so damage
		// 8.
		float modifier = 1f;
		if (UserPrefs.currentMissionNo <= 5) {
			modifier = 1.5f;
		} else if (UserPrefs.currentMissionNo > 5 && UserPrefs.currentMissionNo < 10) {
			modifier = 2f;
		} else if (UserPrefs.currentMissionNo > 10 && UserPrefs.currentMissionNo < 20) {
			modifier = 2.5f;
		} else {
			modifier = 2f;
		}

		damage = 4f * modifier;
	}

	public void setAlertRange()
	{
		// Values not listed leave alertRange unchanged, which is 0 unless it was set before.
		switch (alertRangeType) {
		case EnemyEnums.AlertRange.VERYSHORT:
			alertRange = 15f;
			break;
		case EnemyEnums.AlertRange.SHORT:
			alertRange = 30f;
			break;
		case EnemyEnums.AlertRange.MEDIUM:
			alertRange = 35f;
			break;
		case EnemyEnums.AlertRange.LONG:
			alertRange = 45;
			break;
		}
	}

	public void setBulletAlertRange()
	{
		// This switch has no VERYSHORT case; unmatched values keep the previous bulletAlertRange.
		switch (bulletAlertRangeType) {
		case EnemyEnums.BulletAlertRange.SHORT:
			bulletAlertRange = 35f;
			break;
		case EnemyEnums.BulletAlertRange.MEDIUM:
			bulletAlertRange = 40f;
			break;
		case EnemyEnums.BulletAlertRange.LONG:
			bulletAlertRange = 45;
			break;
		}
	}

	private void triggerBulletAttack()
	{
		// Attack is started before the wander component is removed.
		setState (EnemyEnums.States.ATTACK);
		destroyStateScript ("MoveAround");
	}

	/// <summary>
	/// Each call adds a fresh state component and starts it with execute. Escape and wander both
	/// use MoveAround, told apart by stateNo 3 and 1, and attack and escape also turn the agent at
	/// 400 degrees per second. RUN, DEAD and other values only update State.
	/// </summary>
	public void setState(EnemyEnums.States state)
	{
		State = state;
		switch (State) {
		case EnemyEnums.States.ATTACK:
			Agent.angularSpeed = 400f;
			gameObject.AddComponent<Attack> ();
			gameObject.GetComponent<Attack> ().execute (gameObject);
			break;
		case EnemyEnums.States.ESCAPE:
			Agent.angularSpeed = 400f;
			gameObject.AddComponent<MoveAround> ();
			gameObject.GetComponent<MoveAround> ().stateNo = 3;
			gameObject.GetComponent<MoveAround> ().execute (gameObject);
			break;
		case EnemyEnums.States.WANDER:
			gameObject.AddComponent<MoveAround> ();
			gameObject.GetComponent<MoveAround> ().stateNo = 1;
			gameObject.GetComponent<MoveAround> ().execute (gameObject);
			break;
		case EnemyEnums.States.IDLE:
			gameObject.AddComponent<Idle> ();
			gameObject.GetComponent<Idle> ().state = EnemyEnums.States.IDLE;
			gameObject.GetComponent<Idle> ().execute (gameObject);
			break;
		}
	}

	public void setHit()
	{
		AnimController.setHitFalse (animationSpeed);
	}

	public void animate(EnemyEnums.States state_)
	{
		// Maps a state to one animation call, each with its own speed field; states not listed
		// play nothing.
		if (state_ == EnemyEnums.States.RUN)
			AnimController.doRun (runningAnimationSpeed);
		else if (state_ == EnemyEnums.States.ATTACK)
			AnimController.doAttack (attackAnimSpeed);
		else if (state_ == EnemyEnums.States.BULLETHIT) {
			// The hit plays variant randomNumber, and setHit clears the hit flag after invokeTime
			// seconds.
			AnimController.doHit (hitAnimSpeed,randomNumber);
			Invoke ("setHit",invokeTime);
		} else if (state_ == EnemyEnums.States.WALK)
			AnimController.doWalk(walkingAnimationSpeed);
		else if (state_ == EnemyEnums.States.GROWL)
			AnimController.doGrowl(animationSpeed);
		else if (state_ == EnemyEnums.States.IDLE)
			AnimController.doIdle(idleAnimSpeed,randomNumber);
		else if (state_ == EnemyEnums.States.DEAD)
			AnimController.doDead(animationSpeed);
		else if (state_ == EnemyEnums.States.CRAWL)
			AnimController.doCrawl(0.4f);
		else if (state_ == EnemyEnums.States.LEGSHOT)
			AnimController.doLegShot(animationSpeed);
	}

	void respawnAtPoint () { 

	}

	public void isInBulletAlertRange()
	{
	}

	public void EscapeEnemy()
	{
	}

	public void getHit(RaycastHit hit_,float damage,Ray ray_)
	{
		// A hit on a dormant enemy wakes its wave, provided the wave is active or the enemy was
		// spawned as ground-active.
		if (!isActive) {
            if(enemyWave.isActive || isOnGroundActive)
			    enemyWave.ActivateWave_Move();
		}
		// The damage goes into the shared static before BulletHit runs.
		DISTANCE_BASE_GUN_DAMAGE = damage;
		gameObject.AddComponent<BulletHit> ();
		isHeadShot = false;
		if (hit_.collider.transform.CompareTag ("Head")) {
            // Head hits double the damage. For example, 30 damage on 50 health becomes 60, and 50
            // − 60 < 0, so the kill counts as a head shot and the banner shows.
            DISTANCE_BASE_GUN_DAMAGE *= 2;
            if (health.getCurrentHealth() - DISTANCE_BASE_GUN_DAMAGE < 0)
            {
                MissionManager.IncrimentHeadShot();
                SingeltonBase<MenuManager>.Instance.showHeadShot();
                isHeadShot = true;
            }
			hitPoint = boneTags [0];
		}else if (hit_.collider.transform.CompareTag ("Spine")) {
			hitPoint = boneTags [1];
		} else if (hit_.collider.transform.CompareTag ("RLeg")) {
			hitPoint = boneTags [2];
			// A leg hit switches to crawling only for enemies without a venom effect.
			if (!venomParticle) {
				isLeg = true;
				isCrawling = true;
			} 
		} 
		else if (hit_.collider.transform.CompareTag ("LLeg")) {
			hitPoint = boneTags [3];
			if (!venomParticle) {
				isLeg = true;
				isCrawling = true;
			} 
		} else {
			hitPoint = boneTags [1];
		}
		ray = ray_;
		hit = hit_;
		// The blood effect takes the enemy's Euler angles, with the yaw turned round.
		Vector3 rotation = transform.eulerAngles;
		gameObject.GetComponent<BulletHit> ().execute (gameObject);
		// During the last-bullet sequence no blood is spawned; endMission runs 3 s later instead.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LASTBULLETANIMATION) {
			Invoke ("endMission", 3f);
		} else {
			GameObject blood = modeController.getBloodEffect (hit.distance, hit_.point,isHeadShot);
			if (blood) {
				blood.transform.rotation = Quaternion.Euler(rotation.x,-rotation.y,rotation.z);
				blood.transform.position = hit_.point;
			}
		}
	}

	// MissionManager.CompleteMission passes over the LASTBULLETANIMATION state, so the last kill
	// leaves it first.
	void endMission()
	{
		// The state is re-checked after the delay. The first pending call switches it to GAMEPLAY,
		// so any later calls skip CompleteMission.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LASTBULLETANIMATION) {
			SingeltonBase<GameManager>.Instance.SetCurrentGameState (GameManager.GameState.GAMEPLAY);
			GameObject.Find ("MissionManager").GetComponent<MissionManager> ().CompleteMission ();
		}
	}

	public void getExplosionHit(float damage)
	{
		// Bosses take at most 800 from a blast above 1000: 1500 becomes 800, while exactly 1000
		// stays 1000.
		if (isBoss && damage > 1000) {
			damage = 800;
		}
		DISTANCE_BASE_GUN_DAMAGE = damage;
		gameObject.AddComponent<BulletHit> ();
		// Blasts always use the spine bone and set isExplosionHit, which setDeadForce reads.
		hitPoint = boneTags [1];
		isExplosionHit = true;
		gameObject.GetComponent<BulletHit> ().execute (gameObject);
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LASTBULLETANIMATION) {
			Invoke ("endMission", 3f);
		}
	}

	public void setDeadForce()
	{
		if (isExplosionHit) {
			// For a blast, every bone gets mass 10 and an explosion force centred on its own
			// position. The hit bone is then pushed 250 along world forward or backward, chosen at
			// random, since Random.Range(0, 2) yields 0 or 1.
			for (int i = 0; i < boneTags.Length; i++) {
				boneTags [i].mass = 10;
				boneTags [i].AddExplosionForce(5000f,boneTags[i].position,50f,10000000f);
			}
			int random = Random.Range(0,2);
			if(random==0){
				hitPoint.AddForce (-250 * Vector3.forward, ForceMode.Impulse);
			}else 
				hitPoint.AddForce (250 * Vector3.forward, ForceMode.Impulse);
		} else 
		if (isHeadShot) {
			hitPoint.AddForce (-150 * transform.forward, ForceMode.Impulse);
		} else
			hitPoint.AddForce (-200 * transform.forward, ForceMode.Impulse);
	}

    public void ActiveBossParticleEffect()
    {
        // The effect appears 1 s after the call, and only if one is assigned.
        if (bossparticleeffect)
        {
            Invoke("WaitToActiveParticleEffect", 1f);
        }
    }

    void WaitToActiveParticleEffect()
    {
        bossparticleeffect.SetActive(true);
    }

}
