using UnityEngine;

/// <summary>
/// Death state: stops navigation and plays the death animation and sound.
/// </summary>
public class Death : EnemyState
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public override void execute (GameObject enemy)
	{
		
		EnemyController enemyController = enemy.GetComponent<EnemyController> ();
		// Agent is disabled before animating so it stops moving the body.
		enemyController.Agent.enabled = false;
		
		enemyController.animate (EnemyEnums.States.DEAD);

		if(UserPrefs.isSoundEnabled) 	
			enemyController.soundSource.PlayOneShot(enemyController.deathSound);
	}
}
