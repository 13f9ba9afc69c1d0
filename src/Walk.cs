/*
 * Sends an enemy walking to its controller's Destination. execute enables the NavMesh agent,
 * clears its old path, sets the new destination at speed 1, then passes a random number to the
 * animation controller and plays WALK.
 */
using UnityEngine;

public class Walk : EnemyState
{
    private const int MAX_RANDOM_WALK = 4;
    GameObject enemy;
    private EnemyController enemyController;
    // Use this for initialization
    void Start()
    {
        enemy = gameObject;
        enemyController = enemy.GetComponent<EnemyController>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void execute(GameObject enemy)
    {
        // Fetched from the passed enemy, replacing the value Start cached from this object.
        enemyController = enemy.GetComponent<EnemyController>();
        enemyController.Agent.enabled = true;
        enemyController.Agent.ResetPath();
        if (enemyController.Agent.enabled)
        {
            enemyController.Agent.SetDestination(enemyController.Destination.gameObject.transform.position);
        }
        // Fixed speed of 1, independent of the controller's walkingSpeed.
        enemyController.Agent.speed = 1f;
        animate(enemyController.AnimController);
    }

    private void animate(CharacterAnimationController.ICharacterAnimationController AnimController)
    {
        // The random number is handed over before WALK is triggered, so it is in place when the
        // controller animates.
        AnimController.setRandomNumber(getRandomNumber(MAX_RANDOM_WALK));
        enemyController.animate(EnemyEnums.States.WALK);

    }
}
