/*
 * Holds an enemy still while idle. execute caches the controller and starts a loop that, every 0.7
 * s, stops the agent and replays the idle animation. The loop ends, and the component removes
 * itself, once State leaves IDLE.
 */
using UnityEngine;
using System.Collections;

public class Idle : EnemyState
{
	public EnemyEnums.States state;
	GameObject enemy;
	EnemyController enemyController;
	EnemyWave miniMission;
	bool isFirstTime = true;
	// Use this for initialization
	void Start () {
	}

	public override void execute (GameObject enemy)
	{
		this.enemy = enemy;
		enemyController = enemy.GetComponent<EnemyController> ();
		miniMission = enemyController.enemyWave;
		StartCoroutine (doIdle ());
	}

	public IEnumerator doIdle()
	{
		while (enemyController.State == EnemyEnums.States.IDLE && enemyController.State != EnemyEnums.States.DEAD) {
			idleMovement ();
			yield return new WaitForSeconds (0.7f);
		}
		if (enemyController.State != EnemyEnums.States.IDLE)
			Destroy (enemy.gameObject.GetComponent ("Idle"));
		yield return null;

	}

	public void idleMovement()
	{
		// A BULLETHIT request plays one hit animation, then falls back to IDLE.
		if (state == EnemyEnums.States.BULLETHIT) {
			enemyController.Agent.speed = 0f;
			enemyController.Agent.enabled = false;
			enemyController.animate (state);
			state = EnemyEnums.States.IDLE;
		} else if (state == EnemyEnums.States.IDLE) {
			enemyController.Agent.enabled = false;
			enemyController.Agent.speed = 0;
			// The agent is re-enabled on the first pass only; later passes leave it disabled.
			if (isFirstTime) {
				enemyController.Agent.enabled = true;
				isFirstTime = false;
			}
			enemyController.animate ( state);
		}
	}
}
