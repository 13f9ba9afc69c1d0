/*
 * Drives an enemy's wander-and-relocate behaviour. execute caches the enemy's EnemyController and
 * wave, randomises the relocation wait and starts a grunt timer and doWander. doWander calls
 * checkForRelocation every 0.7 seconds while the controller is in WANDER or ESCAPE.
 * checkForRelocation uses state and stateNo to react to a hit, settle after a fight or send the
 * NavMesh agent to a new destination from the wave.
 */
using UnityEngine;
using System.Collections;

public class MoveAround : EnemyState
{

    public EnemyEnums.States state;
    public float waitToRelocateTime = 5f;
    public float lastMoveTime;
    private GameObject enemy;
    private EnemyController enemyController;
    private EnemyWave miniMission;
    /// <summary>
    /// Phase marker read by checkForRelocation: 1 settles the enemy after a fight, 3 forces a
    /// relocation, and 2 or 4 are set after settling, walking or running.
    /// </summary>
    public int stateNo;
    private int count;

    public bool isDestReached = true;
	bool isFirstTime = true;

    public override void execute(GameObject enemy_)
    {
        lastMoveTime = Time.time;
        // Float Range, so the default 5 becomes a value from 3 to 7; each execute call
        // re-randomises around the last result.
        waitToRelocateTime = UnityEngine.Random.Range(waitToRelocateTime - 2, waitToRelocateTime + 2);
        enemy = enemy_;
        enemyController = enemy.GetComponent<EnemyController>();
        miniMission = enemyController.enemyWave;
        StartCoroutine(gruntSound());
        StartCoroutine(doWander());        
    }

    public void checkForRelocation(EnemyController enemyController, EnemyWave miniMission)
    {

        // Checks stop only when both LastBullet and isGameOver are set; either one alone keeps the
        // enemy moving.
        if (MissionManager.LastBullet && GameManager.isGameOver)
        {
            return;
		}
	    
        float relocationCalcFactor = 0;
        // Out of visible distance the wait triples, so 5 seconds becomes 15.
        if (enemyController.isInVisibleDistance)
        {
            relocationCalcFactor = waitToRelocateTime;
        }
        else
        {
            relocationCalcFactor = 3 * waitToRelocateTime;
        }

        // state is this component's own field. Relocation waits until the 1-second Invoke sets it
        // back to IDLE, and then stateNo 3 makes the next check relocate without waiting.
        if (state == EnemyEnums.States.BULLETHIT)
        {
            enemyController.Agent.speed = 0;
            enemyController.Agent.enabled = false;
            enemyController.animate(state);
            Invoke("waitToChangeState", 1f);
            stateNo = 3;
            return;
        }

        //if enemy state came from fight state, re position again if required
        if (stateNo == 1)
        {
            stateNo = 2;
            // The int overload of Random.Range excludes 3, so randomNumber is 1 or 2 and Floor
            // changes nothing; Elite enemies always get 1.
            enemyController.randomNumber = (int)Mathf.Floor(UnityEngine.Random.Range(1, 3));
			if(enemyController.animType == EnemyEnums.AnimationType.Elite && enemyController.randomNumber == 2)
	            enemyController.randomNumber = 1;
            lastMoveTime = Time.time;
            enemyController.Agent.enabled = false;
            enemyController.Agent.speed = 0;

            state = EnemyEnums.States.IDLE;
            // The agent is re-enabled only on the first settle; later settles leave it disabled
            // until a relocation enables it.
            if(isFirstTime)
            {
                enemyController.Agent.enabled = true; 
                isFirstTime = false;
            }
            enemyController.animate(state);
        }
		else if (miniMission && (Time.time >= lastMoveTime + relocationCalcFactor && isDestReached || stateNo == 3))
        {
            // Entered only when the enemy has a wave and either the wait has passed with the last
            // destination reached or stateNo is 3, because && binds tighter than ||.
            lastMoveTime = Time.time;
            enemyController.Agent.enabled = true;
            enemyController.Agent.ResetPath();
            Transform previousDestinationPoint = enemyController.Destination;
            enemyController.Destination = miniMission.minimission.getEnemyDestination(enemyController);
            // If the wave returns the same destination, nothing moves and stateNo is unchanged, so
            // a stateNo of 3 retries on every check.
            if (previousDestinationPoint != enemyController.Destination)
            {
                enemyController.LastTimeDestinationCheck = Time.time;
                enemyController.Agent.SetDestination(enemyController.Destination.gameObject.transform.position);
                //animate enemy to run to the other location and repeat
                if (enemyController.State == EnemyEnums.States.WANDER)
                {
                    state = EnemyEnums.States.WALK;
                    // With randomNumber 2, the walking speed is applied only after
                    // speedAdjustmentTime; until then the agent keeps whatever speed it had.
                    if(enemyController.randomNumber == 2)
                        Invoke("setWalkingSpeed", enemyController.speedAdjustmentTime);
                    else
                        enemyController.Agent.speed = enemyController.walkingSpeed;
                    stateNo = 2;
                }
                else
                {
                    // Any controller state other than WANDER, such as ESCAPE, sends the enemy
                    // running.
                    state = EnemyEnums.States.RUN;
                    enemyController.Agent.speed = enemyController.runningSpeed;
                    stateNo = 4;
                }
                enemyController.animate(state);
                // A timed relocation needs isDestReached set back to true; stateNo 3 is the only
                // way past that.
                isDestReached = false;
            }
            else
            {
                state = EnemyEnums.States.IDLE;
            }
        }
    }



    public void Escape()
    {
        // Uses the controller and wave cached by execute, so execute must run first.
        checkForRelocation(enemyController, miniMission);
    }



    public IEnumerator doWander()
    {
        while (enemyController.State == EnemyEnums.States.WANDER || enemyController.State == EnemyEnums.States.ESCAPE)
        {
            checkForRelocation(enemyController, miniMission);
            yield return new WaitForSeconds(0.7f);
        }
        // Reached once the controller leaves WANDER and ESCAPE; the enemy's MoveAround component
        // is then destroyed.
        if (enemyController.State != EnemyEnums.States.WANDER || enemyController.State != EnemyEnums.States.ESCAPE)
        {
            Destroy(enemy.gameObject.GetComponent("MoveAround"));
        }
        yield return null;
    }

    public IEnumerator gruntSound()
    {
        if(UserPrefs.isSoundEnabled)
        {
        }
        // The int overload returns 12 to 17, so the coroutine restarts itself every 12 to 17
        // seconds while the component exists.
        yield return new WaitForSeconds(UnityEngine.Random.Range((int)12,(int)18));
        StartCoroutine(gruntSound());
    }

    void waitToChangeState()
    {
        state = EnemyEnums.States.IDLE;
    }
    void setRunningSpeed()
    {
        enemyController.Agent.speed = enemyController.runningSpeed;
    }
    void setWalkingSpeed()
    {
        enemyController.Agent.speed = enemyController.walkingSpeed;
    }
}
