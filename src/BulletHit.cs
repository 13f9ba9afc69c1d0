/*
 * Handles one bullet impact on an enemy, added as a component and removed at the end unless the
 * last-bullet animation is playing. For non-bosses, execute first picks the reaction's animation
 * number and invokeTime from hitType, then subtracts health. If the enemy survives, animate pushes
 * BULLETHIT or LEGSHOT into the `state` field of the MoveAround, Attack or Idle component, which
 * that component acts on. A boss fires phase events each time it falls below a moving threshold.
 * On death it swaps in the ragdoll, counts the kill and removes the enemy from its wave and from
 * the radar.
 */
using UnityEngine;
using System.Collections;

public class BulletHit : EnemyState {
	
	private GameObject Enemy;

	private EnemyController enemyController;

	private EnemyWave enemyWave;




    public override void execute(GameObject enemy)
    {
		Enemy = enemy;
		enemyController = Enemy.GetComponent<EnemyController>();

		enemyController.setEscapeScenerio ();
	
		enemyWave = enemyController.enemyWave;

		int hitProbalility = (int)Mathf.Floor(UnityEngine.Random.Range(1, 75));


		// NORMAL gives 1 with 0.3s. ROAR gives 2 with 2s on the first roar, then 1 with 0.3s, and
		// also makes the enemy a RUNNER. STEP_BACK gives 3 with 2s and flags the step-back move
		// that Attack consumes.
		if(!enemyController.isBoss){
			if(enemyController.hitType == EnemyEnums.HitType.NORMAL) {
				enemyController.randomNumber = 1;
				enemyController.invokeTime = 0.3f;
			}
			else if(enemyController.hitType == EnemyEnums.HitType.ROAR) {
			
				if(!enemyController.hasRoared)
				{
					enemyController.randomNumber = 2;
					enemyController.hasRoared = true;
					enemyController.invokeTime = 2f;
				}
				else{

					enemyController.randomNumber = 1;
					enemyController.invokeTime = 0.3f;

				}

				enemyController.moveType = EnemyEnums.MoveType.RUNNER;
			}
			else if(enemyController.hitType == EnemyEnums.HitType.STEP_BACK)
			{
				enemyController.randomNumber = 3;
				enemyController.invokeTime = 2f;
				enemyController.isStepBackHit = true;
			}
		}


		enemyController.health.subtractHealth();

		if(enemyController.health.health>0) {

			if(enemyController.isBoss) {
				SingeltonBase<MenuManager>.Instance.setBossHealthBar(enemyController.health.health, enemyController.health.MAX_HEALTH);
				// Each crossing lowers quaterlyHealth by quaterlyHealthFactor, so each threshold
				// fires once. For example, starting at 750 with a factor of 250, the events fire
				// at or below 750 and then at or below 500. None fires once health is 200 or less.
				if(enemyController.health.health <= enemyController.quaterlyHealth && enemyController.health.health > 200)
				{
					enemyWave.minimission.CallZombieWaves_Boss();
					enemyController.randomNumber = 2; 
					
					enemyController.invokeTime = 1.5f;			
				    animate(enemyController.AnimController);		
					enemyController.ActiveBossParticleEffect();
					
					enemyController.quaterlyHealth = enemyController.quaterlyHealth - enemyController.quaterlyHealthFactor;
					enemyController.modeController.showGlowEffect();	
				}
			}
			else
			{
				animate(enemyController.AnimController);
				if (UserPrefs.isSoundEnabled) 
				{
					enemyController.PlayHitSound();
				}
				enemyController.isInBulletAlertRange();
			}
		}
		else if(enemyController.health.health > 0)
		{
			enemyController.isInBulletAlertRange();
		}
		else if(!enemyController.isDead && enemyController.health.health <= 0){
			
			// The ragdoll replaces the mesh unless the enemy was crawling or the player is being
			// revived.
			if(enemyController.ragdoll != null && !enemyController.isCrawling && !MissionEndMenuManager.isRevivePlayer)
			{
				enemyController.ragdoll.SetActive (true);
				enemyController.Bones.SetActive (false);
				for (int i = 0; i < enemyController.Meshes.Length; i++) {
					enemyController.Meshes [i].SetActive (false);
				}
				enemyController.setDeadForce();
			}

			// Exploders and bursters skip the kill handling here, but they are still untagged and
			// taken off the radar below.
			if(enemyController.enemyType != EnemyEnums.Type.EXPLODER)
			{
				
				if(enemyController.enemyType != EnemyEnums.Type.BURSTERS)
				{
					enemyController.State = EnemyEnums.States.DEAD;
				    enemyController.isDead = true;
					enemyController.Agent.speed = 0f;
					enemyController.Agent.enabled=false;			
					
					if(UserPrefs.isSoundEnabled) 	
						enemyController.PlayDeathSound();
					
					MissionManager.IncrimentTotalKills();
					enemyWave.removeEnemy(enemy);
				
					
				 	animate(enemyController.AnimController);
					enemyController.resPawnenemy();
				}
				                                                                     
				
				
			}
			
			enemyController.gameObject.tag = "Untagged";
			enemyController.enemyWave.minimission.radarNew.RemoveEnemy(enemyController.gameObject);
		}

		// During the last-bullet animation the component stays on the enemy.
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.LASTBULLETANIMATION)
		{
			Destroy(Enemy.gameObject.GetComponent("BulletHit"));
		}

		
	}

	private IEnumerator CameraShake()
	{
		yield return new WaitForSeconds(0.3f);
		enemyController.modeController.sendWaveMessage();
	}

	/// <summary>
	/// When the enemy is dead, the death animation plays and the info panel shows for 7s, or the
	/// animator is frozen during the last-bullet animation. When alive, the reaction goes to the
	/// first of MoveAround, Attack or Idle found. A leg hit on a non-boss with Attack becomes
	/// LEGSHOT and clears isLeg.
	/// </summary>
	public void animate(CharacterAnimationController.ICharacterAnimationController AnimController)
	{	
		if(enemyController.isDead)
		{
			if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() != GameManager.GameState.LASTBULLETANIMATION)
			{
				AnimController.doDead(enemyController.animationSpeed);		
				SingeltonBase<MenuManager>.Instance.showDinoInfo(enemyController, 7.0f);
			}
			else{
				base.gameObject.GetComponent<Animator>().speed = 0;
			}
		}
		else if (!enemyController.isDead){
			
			if(enemyController.GetComponent("MoveAround"))
				((MoveAround) enemyController.GetComponent("MoveAround")).state = EnemyEnums.States.BULLETHIT;
			
			else if(enemyController.GetComponent("Attack"))
			{
				if(enemyController.isLeg && !enemyController.isBoss) {
					
					((Attack) enemyController.GetComponent("Attack")).state = EnemyEnums.States.LEGSHOT;
					enemyController.isLeg = false;

				}else
				((Attack) enemyController.GetComponent("Attack")).state = EnemyEnums.States.BULLETHIT;
			}
			
			else if(enemyController.GetComponent("Idle"))
				((Idle) enemyController.GetComponent("Idle")).state = EnemyEnums.States.BULLETHIT;
		}
		
	}
	
	private IEnumerator wait()
	{
		yield return new WaitForSeconds(4.0f);
	}

	/// <summary>
	/// Plays the death animation, shows the info panel for 6s and plays the death sound if sound is
	/// on.
	/// </summary>
	public void LastDeath() {

			enemyController.AnimController.doDead(enemyController.animationSpeed);	
			SingeltonBase<MenuManager>.Instance.showDinoInfo(enemyController, 6.0f);	
			
			if (UserPrefs.isSoundEnabled) 	
				enemyController.PlayDeathSound();
	}
}
