/*
 * Runs an enemy's attack behaviour as a component added to the enemy. execute caches the
 * controller, sets its State to ATTACK and starts doAttack, which calls runTowardsPlayer every
 * half second until State changes, then removes the component. Each tick reads the `state` field,
 * which BulletHit.animate can overwrite with BULLETHIT or LEGSHOT. From it the tick plays a hit
 * reaction, attacks when in range, or chases the player on the nav agent. Reactions stamp
 * timeToMove and waitTime, which hold off both attacking and chasing. An attack starts
 * attackIndication, which applies damage after a delay and holds moveBlock until it finishes.
 */
using UnityEngine;
using System.Collections;

public class Attack : EnemyState {

	public EnemyEnums.States state;

	private GameObject enemy;

	private int hitProbability = 50;

	private EnemyController enemyController;

	private EnemyWave miniMission;

	/// <summary>
	/// Time of the last hit reaction; attacking and chasing wait until Time.time reaches timeToMove
	/// + waitTime.
	/// </summary>
	private float timeToMove;

	/// <summary>
	/// Set per reaction: 1s for a normal hit or a crawl start, the controller's waitTimeAfterGetHit
	/// for other hits, and 3s for a leg shot.
	/// </summary>
	public float waitTime;

	private int count;

	/// <summary>
	/// Cleared by each attack and set again by EnableAttack attackRepeatTime (0.5s) later through
	/// Invoke; the chase branch also sets it.
	/// </summary>
	private bool isAttackEnabled=true;

	private float attackRepeatTime = 0.5f;

	private int randNo;
	private bool isBlood;

	private bool isRotating;

	/// <summary>
	/// Written by canAttack and read by the chase branch; canAttack is the first operand of the
	/// attack condition, so it has already run on any tick that reaches the chase check.
	/// </summary>
	private float distance; 

	private bool isIdle;

	private bool isAttacking;

	/// <summary>
	/// True from the start of a damage coroutine until attackIndication finishes, so the enemy does
	/// not chase away before its damage lands.
	/// </summary>
	private bool moveBlock;

	private bool isMove;

	private bool isAttack;

	/// <summary>
	/// Set in Awake, when the component is added, so the first attack may fire as soon as
	/// waitTimeAfterAttack has passed since then.
	/// </summary>
	float isIdleWait;

	/// <summary>
	/// Lets a double-attack enemy repeat attackIndication only once per attack; it is reset when a
	/// new attack starts.
	/// </summary>
	private bool isDone;

	vp_DamageHandler m_TargetDHandler;

	/// <summary>
	/// Set by the CRAWL branch; while it is true the chase branch is skipped.
	/// </summary>
	private bool isCrawling;

	void Awake() {
		isIdleWait = Time.time;
	}

	void Start() {
	}

    /// <summary>
    /// State must be set to ATTACK before the coroutine starts, because doAttack's loop reads it
    /// and would otherwise exit at once and destroy this component.
    /// </summary>
    public override void execute(GameObject enemy_)
    {
		enemy = enemy_;
		enemyController = enemy.GetComponent<EnemyController>();
		miniMission = enemyController.enemyWave;

		enemyController.State = EnemyEnums.States.ATTACK;
		StartCoroutine(doAttack());
    }

    public IEnumerator doAttack()
    {
		while (enemyController.State == EnemyEnums.States.ATTACK && enemyController.State != EnemyEnums.States.DEAD)
		{
			runTowardsPlayer (enemyController, miniMission);
			yield return new WaitForSeconds(0.5f);
		}
		if(enemyController.State != EnemyEnums.States.ATTACK){
			// Removes this component by type name once another state replaces ATTACK.
			Destroy(enemy.gameObject.GetComponent("Attack"));
		}
		yield return null;
    }

	/// <summary>
	/// Invoked 1.19s after a step-back hit so the controller starts moving back.
	/// </summary>
	void setMovebackTime(){
		enemyController.isMoveBack = true;
	}

	public void sendWaveMessage()
	{
		if(enemyController.isBoss && !enemyController.isDead)
		{
			enemyController.modeController.sendWaveMessage();
		}
	}

	public void setMoveBlock()
	{
	}

	private void startCrawl() {

		// Called by Invoke 0.85s after a leg shot and skipped if the enemy died in the meantime;
		// setting state to CRAWL hands the next tick to the CRAWL branch.
		if (!enemyController.isDead) {
			state = EnemyEnums.States.CRAWL;
			enemyController.animate (state);
			enemyController.moveType = EnemyEnums.MoveType.CRAWLER;
			enemyController.Agent.speed = 0.4f;
	
		}
	}


	/// <summary>
	/// Runs the towards player.
	/// </summary>
	/// <param name="enemyController">Enemy controller.</param>
	/// <param name="miniMission">Mini mission.</param>
	public void runTowardsPlayer(EnemyController enemyController, EnemyWave miniMission)
	{
		// The agent is stopped and revival is cleared while the game is over, story mode is active
		// or the enemy is dead.
		if (GameManager.isGameOver || ModeController.isStoryModeActive || enemyController.isDead) {
			enemyController.hasRevived = false;
			enemyController.Agent.speed = 0; return;
		}

		// Plays the hit animation once and then puts state back to ATTACK, restarting the wait
		// from now.
		if(state == EnemyEnums.States.BULLETHIT)
		{
			enemyController.Agent.speed =  0;
			enemyController.animate(state);
			state = EnemyEnums.States.ATTACK;
			timeToMove = Time.time;	
			if(enemyController.isStepBackHit)
			{
				// The step-back target is 0.4 units behind the enemy's facing direction.
				Vector3 backPos = enemyController.gameObject.transform.position - enemyController.gameObject.transform.forward * 0.4f;
				enemyController.TargetPosition = backPos;
				Invoke("setMovebackTime" , 1.19f);
				enemyController.isStepBackHit = false;
			}

			if(enemyController.hitType == EnemyEnums.HitType.NORMAL)
				waitTime = 1.0f;
			else
				waitTime = enemyController.waitTimeAfterGetHit;
		}

		// state stays LEGSHOT until startCrawl changes it, so this branch can run on more than one
		// tick before then.
		if(state == EnemyEnums.States.LEGSHOT)
		{
			enemyController.Agent.speed = 0;
			enemyController.animate(state);
			timeToMove = Time.time; 	
			Invoke("startCrawl", 0.85f);
			waitTime = 3.0f;
		}

		// Stops the enemy, plays idle with randomNumber 3, then moves on to RUN from the next
		// tick.
		if(state == EnemyEnums.States.IDLE)
		{
			enemyController.Agent.speed =  0;
			enemyController.randomNumber = 3;
			enemyController.animate(state);
			state = EnemyEnums.States.RUN;
			timeToMove = Time.time;	
		}

		// Runs once per crawl start because state becomes RUN. Because it is an if/else, canAttack
		// is not evaluated on this tick.
		if(state == EnemyEnums.States.CRAWL) {
			enemyController.isMoveBack = false;
			enemyController.Agent.speed =  1;
			enemyController.animate(state);
			state = EnemyEnums.States.RUN;
			timeToMove = Time.time;	
			waitTime = 1.0f; 
			isCrawling = true;
		}else
		if ((canAttack(enemyController)) && (Time.time >= timeToMove + waitTime) &&  !enemyController.AnimController.getHit() && !enemyController.AnimController.getIdle()) {
	
			// The 1s iTween turn toward the player is done only the first time, because
			// isAttacking stays true afterwards.
			if(!isAttacking)
			{
				iTween.LookTo(base.gameObject, iTween.Hash( "looktarget", enemyController.modeController.getActivePlayer().transform.position, "time", 1, "ignoretimescale", true));
				isAttacking = true;
			}

			enemyController.Agent.speed =  0;

			// isIdleWait holds the time of the last attack. For example, with waitTimeAfterAttack
			// 2 and a last attack at 10s, the next one fires at 12s or later; until then the
			// isAttack bool is cleared.
			if(Time.time >= isIdleWait + enemyController.waitTimeAfterAttack){
							
			enemyController.isMoveBack = false;

			// A crawler that attacks becomes SLOW, so its later chases walk.
			if(enemyController.moveType == EnemyEnums.MoveType.CRAWLER){
				enemyController.moveType = EnemyEnums.MoveType.SLOW;
			}

				if (!isAttackEnabled)
					return;
				
				isAttackEnabled = false;
				Invoke("EnableAttack", attackRepeatTime);

				state = EnemyEnums.States.ATTACK;



				// send raycast for hitting target.

				enemyController.enemyRaycastPoint.transform.LookAt(enemyController.modeController.getActivePlayer().transform);
				RaycastHit hit;
				Ray ray = new Ray(enemyController.enemyRaycastPoint.transform.position, enemyController.enemyRaycastPoint.transform.forward);
				// Linecast reports the first collider between the raycast point and the player, so
				// damage goes to whatever blocks the line, not necessarily the player.
				if (!GameManager.isGameComplete && Physics.Linecast (enemyController.enemyRaycastPoint.gameObject.transform.position, enemyController.modeController.getActivePlayer().transform.position, out hit))      
				{
						moveBlock = true;
	                    isDone = false;
						
						StartCoroutine(attackIndication(hit));
						enemyController.PlayAttackSound();	
				}
						
				// The cooldown restarts even when the linecast finds nothing.
				isIdleWait = Time.time;	
						
				enemyController.animate(state);
			} else{
				enemyController.AnimController.setAnimation("isAttack", false);
			}
			
		} 
		else if (distance > enemyController.EnemyAttackDistance && !isRotating && !enemyController.isDead && !enemyController.AnimController.getHit() && !MissionManager.LastBullet && Time.time >= timeToMove + waitTime && !moveBlock && !isCrawling)
		{ 
			// The path is reset and aimed at the player's current position on every chasing tick,
			// because the player moves.
			enemyController.PlayMoanSound();	
			enemyController.isMoveBack = false;
			isAttackEnabled = true;
			isBlood = false;
			
			enemyController.Agent.enabled=true;
			enemyController.Agent.ResetPath();
				
			Transform currentLocation = enemyController.Destination;
			enemyController.Agent.angularSpeed = 400;
			enemyController.Destination = enemyController.modeController.getActivePlayer().transform; 
			enemyController.Agent.SetDestination(enemyController.Destination.transform.position);

			// RUNNER uses runningSpeed with RUN. SLOW uses walkingSpeed with WALK. Any other move
			// type uses walkingSpeed with CRAWL.
			if(enemyController.moveType == EnemyEnums.MoveType.RUNNER)
			{
				enemyController.Agent.speed = enemyController.runningSpeed;
				state = EnemyEnums.States.RUN;
			}
			else if (enemyController.moveType == EnemyEnums.MoveType.SLOW)
			{
				enemyController.Agent.speed = enemyController.walkingSpeed;
				state = EnemyEnums.States.WALK;
			}
			else 
			{
				enemyController.Agent.speed = enemyController.walkingSpeed;
				state = EnemyEnums.States.CRAWL;
			}

			enemyController.animate(state);
			
		}
	}

	/// <summary>
	/// Hides the held weapon and spawns the thrown copy at the pivot, turned toward the player's
	/// target.
	/// </summary>
	public void throwBossWeapon() {
		if (enemyController.bossWeapon) {
			enemyController.bossWeapon.SetActive(false);
			GameObject weaponObj = Instantiate(enemyController.weaponThrowObject, enemyController.weaponThrowPivotPoint.transform.position, enemyController.weaponThrowPivotPoint.transform.rotation) as GameObject;
			weaponObj.transform.LookAt(enemyController.modeController.getPlayerTarget().transform);
		
		}
	}
	
	public void ActiveWeapon() {
		if (enemyController.bossWeapon) {
			enemyController.bossWeapon.SetActive(true);
		}
	}

	public void playRoarSound() {
		if (enemyController.roar) {
			enemyController.soundSource.PlayOneShot (enemyController.roar);
		}
	}



	/// <summary>
	/// Plays the moan if sound is on, then starts a new copy of itself after 5s, so it repeats for
	/// as long as this component lives.
	/// </summary>
	public IEnumerator moanSound() {
		if (UserPrefs.isSoundEnabled) {
			enemyController.soundSource.PlayOneShot(enemyController.moanSound);
		}
		yield return new WaitForSeconds(5);
		StartCoroutine(moanSound());
	}

	public void playStepSoundByEvent() {
		if (UserPrefs.isSoundEnabled) {
			enemyController.soundSource.PlayOneShot(enemyController.stepSound);
			enemyController.modeController.StompMessage();
		}
	}

	private void RestVarible()
	{
		isRotating = false;
	}

	private void EnableAttack()
	{
		isAttackEnabled = true;
	}

	/// <summary>
	/// Has side effects besides the range test. It stores distance, and the first time the enemy is
	/// within 40 units and not visible, it registers the enemy on the radar. It returns true when
	/// distance &lt;= EnemyAttackDistance.
	/// </summary>
	public bool canAttack(EnemyController enemyController) {
		
		if (enemyController.isDead || MissionManager.LastBullet) {
			return false;
		}
		
		distance = Vector3.Distance(enemyController.gameObject.transform.position, enemyController.modeController.getActivePlayer().transform.position);
		
		if(distance<40 && !enemyController.isRegisterdInRadar && !enemyController.isVisible )
		{
			enemyController.isRegisterdInRadar = true;
			enemyController.enemyWave.minimission.radarNew.AddEnemy(enemyController.gameObject);
		}
		
		
		if(distance <= enemyController.EnemyAttackDistance) {
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Waits DamageInvokeTime and then damages the linecast's collider. Damage is halved in mission
	/// 1. When the collider has no vp_DamageHandler, damage falls back to a Damage message.
	/// </summary>
	private IEnumerator attackIndication(RaycastHit hit)
	{
		yield return new WaitForSeconds(enemyController.DamageInvokeTime);

		m_TargetDHandler = vp_DamageHandler.GetDamageHandlerOfCollider(hit.collider);
		
		if (m_TargetDHandler != null)
		{
			if(UserPrefs.currentMissionNo == 1)
			{
				m_TargetDHandler.Damage(new vp_DamageInfo(enemyController.damage/2f, transform, vp_DamageInfo.DamageType.Bullet));
			}
			else
			{
				m_TargetDHandler.Damage(new vp_DamageInfo(enemyController.damage, transform, vp_DamageInfo.DamageType.Bullet));
			}
		} 
		else {
			hit.collider.SendMessage("Damage", enemyController.damage, SendMessageOptions.DontRequireReceiver);	
		}

		count++;
		
		// Every third damage application, counting a double attack's second hit, switches the
		// sound state to PLAYER_HIT.
		if(count%3 == 0)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYER_HIT);
		}

		float angle = calculateAngleBtwPoints();
		if(enemyController.venomParticle != null)
		{
			SingeltonBase<MenuManager>.Instance.VenomIndication(angle);	
		}
		else if(!enemyController.isBoss || enemyController.name == EnemyEnums.Name.BOSS_REPTILE)
			SingeltonBase<MenuManager>.Instance.bloodIndication(enemyController.hitIndicatorType, angle);
        // A double attack reruns once with the same hit; moveBlock is cleared only after the final
        // run.
        if (enemyController.isDoubleAttack && !isDone)
        {
            isDone = true;
            StartCoroutine(attackIndication(hit));
        }
        else
            moveBlock = false;
	}
	
	/// <summary>
	/// Returns the signed angle from the player's forward direction to the enemy. For example, an
	/// enemy straight to the player's right gives 90, one to the left gives -90, and one straight
	/// ahead gives 0, because Mathf.Sign(0) is 1.
	/// </summary>
	private float calculateAngleBtwPoints()
	{
		Vector3 enemyAgainstPlayerDir = transform.position - enemyController.modeController.getActivePlayer().transform.position;
		float angle = Vector3.Angle(enemyAgainstPlayerDir, enemyController.modeController.getActivePlayer().transform.forward);
		
		Vector3 cross = Vector3.Cross(Vector3.up, enemyController.modeController.getActivePlayer().transform.forward);
		
		// Cross(up, forward) is the player's right direction, so the dot product is positive when
		// the enemy is on the right.
		float sign = Mathf.Sign(Vector3.Dot(enemyAgainstPlayerDir, cross));
		
		float meFace = angle  * sign;
		
		return meFace; 	
	}

	private void waitToChangeState()
	{
		state = EnemyEnums.States.RUN;
	}


}
