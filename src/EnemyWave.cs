/*
 * Holds the enemies of one wave and brings them into play in timed groups. Awake creates the list
 * and registers the wave with its minimission. addEnemy then adds each enemy, counts it toward the
 * current mission's kill total, and hides it unless the wave is already active. ActivateWave
 * shuffles the list, except for boss waves, and starts a self-repeating chain that enables
 * chunkCount hidden enemies per step while the active count stays within MaxEnemiesAtTime. Each
 * removeEnemy lowers that count, destroys the enemy five seconds later, marks the wave cleared and
 * unregisters it once the list is empty, and enables another chunk.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// //////////////////////Attach this script to the start position of the wave.//////////////
/// </summary>
public class EnemyWave : MonoBehaviour
{
	public List<GameObject> enemyVisibleList;
	public float timeToOpenDoor;
	public bool isActive;
	public MiniMission minimission;
	public bool clearedWave;
	/// <summary>
	/// Number of hidden enemies enabled per activation step, and again per death.
	/// </summary>
	public int chunkCount = 1;
	/// <summary>
	/// Seconds between activation steps after the first one, which runs 0.1 s after ActivateWave.
	/// </summary>
	public float timeToAcivateNext;

	private int MaxEnemiesAtTime = 6;
	public int lastActiveId;
	public int doorID;
	/// <summary>
	/// Raised once for each enemy enabled by the two chunk methods and lowered by removeEnemy;
	/// enemies shown by ActivateOnGroundZombies do not raise it.
	/// </summary>
	private int currentActiveZombies;
	public bool isBossWave;
	//Add Enemies to the wave dynamically by these methds////
	void Awake()
	{
		// Replaces any list set in the Inspector, so enemies must be added through addEnemy after
		// Awake; minimission must be assigned before Awake.
		enemyVisibleList = new List<GameObject>();
		minimission.registerWave(this);
	}

	public void addEnemy(GameObject Enemy)
	{
		EnemyController enemycontroller = Enemy.GetComponent<EnemyController>();
		enemyVisibleList.Add(Enemy);
		MissionManager.currentMission.TotalEnemiesToKill++;
		// Enemies added to an inactive wave stay hidden until a chunk step or
		// ActivateOnGroundZombies enables them.
		if(isActive != true)
		{
			Enemy.SetActive(false);
		}
		MissionManager.displayEnemyKill();
	}
	public void removeEnemy(GameObject Enemy)
	{
		EnemyController enemycontroller = Enemy.GetComponent<EnemyController>();

		// Removing from the list first lets isMissionCleard see the wave as empty on the last
		// kill, while the object itself lingers five seconds before Destroy.
		enemyVisibleList.Remove(Enemy);
		currentActiveZombies--;
		Destroy(Enemy,5);
		if(isMissionCleard() == true)
		{
			clearedWave = true;
			minimission.unregisterWave(this);
		}
		
		MissionManager.currentMission.respawnRemainingEnemies(Enemy);
		
		MissionManager.displayEnemyKill();

		// A death frees a slot, so another chunk is enabled at once, outside the timed chain.
		AcivateChunkOfZombiesOnDeath();
	}

	void deRegisterWave()
	{
		minimission.unregisterWave(this);
	}
	//Add Enemies to the wave dynamically by these methods end////

	public void ActivateWave()
	{
		//Rearange the enemey list///

		if(!isBossWave)
		{
			// Five passes of a swap shuffle: each pass swaps slot i with a random slot from i to
			// the end (Random.Range on ints excludes the max), so the spawn order changes each
			// time, while boss waves keep their set order.
			for(int j= 0 ;j<5;j++)
			{
				
				for (int i = 0; i < enemyVisibleList.Count; i++)
				{
					var temp = enemyVisibleList[i];
					int randIndex = UnityEngine.Random.Range(i,enemyVisibleList.Count);
					enemyVisibleList[i] = enemyVisibleList[randIndex];
					enemyVisibleList[randIndex] = temp;
				}
			}
		}

		//Acivate Chunk of Zombies///
		Invoke("AcivateChunkOfZombies" , 0.1f);

	}

	public void ActivateWave_Move()
	{
		StartMovingZombies();
	}

	public void ActivateOnGroundZombies()
	{
		for(int i  = 0 ; i< enemyVisibleList.Count;i++)
		{
			EnemyController enemyController = enemyVisibleList[i].GetComponent<EnemyController>();
			if(enemyController.isOnGroundActive == true)
			{
				// Enabled directly, so none of the chunk methods' spawn setup runs for these
				// enemies.
				enemyVisibleList[i].SetActive(true);
			}
		}
	}

	public void StartMovingOnGroundZombies()
	{
		for(int i  = 0 ; i< enemyVisibleList.Count;i++)
		{
			EnemyController enemyController = enemyVisibleList[i].GetComponent<EnemyController>();
			// Same as StartZombiesInIdlePosition, except that an active wave includes every enemy,
			// not only on-ground ones.
			if(enemyController.isOnGroundActive == true || isActive == true)
			{
				// Turns the enemy over one second, ignoring time scale, toward where the active
				// player stands at this call, then enables its navigation agent and plays idle.
				iTween.LookTo(enemyController.gameObject, iTween.Hash("looktarget", enemyController.modeController.getActivePlayer().transform.position, "time", 1, "ignoretimescale", true));
				enemyController.Agent.enabled = true;
				enemyController.randomNumber = 1;
				enemyController.animate(EnemyEnums.States.IDLE);
			}
		}
	}

	private void StartMovingZombies()
	{
		for(int i  = 0 ; i< enemyVisibleList.Count;i++)
		{
			EnemyController enemyController = enemyVisibleList[i].GetComponent<EnemyController>();
			// Only sets the enemy's own isActive flag; enabling the objects is left to the chunk
			// methods or ActivateOnGroundZombies.
			if(enemyController.isOnGroundActive == true || isActive == true)
			{
				enemyController.isActive = true;
			}
		}
	}

	public void StartZombiesInIdlePosition()
	{
		for(int i  = 0 ; i< enemyVisibleList.Count;i++)
		{
			EnemyController enemyController = enemyVisibleList[i].GetComponent<EnemyController>();
			if(enemyController.isOnGroundActive == true)
			{
				iTween.LookTo(enemyController.gameObject, iTween.Hash("looktarget", enemyController.modeController.getActivePlayer().transform.position, "time", 1, "ignoretimescale", true));
				enemyController.Agent.enabled = true;
				enemyController.randomNumber = 1;
				enemyController.animate(EnemyEnums.States.IDLE);
			}
		}
	}

	public void StartZombiesInAttackPosition()
	{
		for(int i  = 0 ; i< enemyVisibleList.Count;i++)
		{
			EnemyController enemyController = enemyVisibleList[i].GetComponent<EnemyController>();
				// Applies to every enemy in the list, whatever its flags and whether or not its
				// object is enabled.
				enemyController.isActive = true;
		}
	}

	private void AcivateChunkOfZombies()
	{
		// chunk counts down the enemies still to enable in this step; hidden enemies are taken in
		// list order, so the shuffle in ActivateWave decides who comes first.
		float chunk = chunkCount;
		for (int i = 0; i < enemyVisibleList.Count; i++)
		{
			// The cap is checked before the count rises, so a step can still enable one enemy when
			// the count equals MaxEnemiesAtTime: with a cap of 6 the count can reach 7.
			if(chunk > 0 && enemyVisibleList[i].activeSelf == false && currentActiveZombies <= MaxEnemiesAtTime)
			{
				EnemyController _enemyController = enemyVisibleList[i].GetComponent<EnemyController>();
				// moveDownStart is tested first, so an enemy with both flags takes the ceiling
				// path.
				if(_enemyController.moveDownStart)
				{
					_enemyController.PlayCeilingAnimation();
					_enemyController.isFallingDown = true;
				}

				else if(_enemyController.moveUpOnStart)
				{
					_enemyController.PlayApearGroundAnimation();
					_enemyController.isApearingFromGround = true;
				}

				else
				{
					_enemyController.isActive = true;
				}
				chunk--;
				enemyVisibleList[i].SetActive(true);
				currentActiveZombies++;
			}
		}
		
		/////Set Next Wave//
		if(!isAllAcivated() && currentActiveZombies <= MaxEnemiesAtTime)
		{
			// Invoke finds the method by its name string, so renaming AcivateChunkOfZombies
			// silently ends the chain. Example: 10 hidden enemies, chunkCount 2, timeToAcivateNext
			// 3 and no deaths; steps at 0.1, 3.1 and 6.1 s bring the count to 2, 4 and 6; at 9.1 s
			// one enemy is enabled (count 7) and the next is refused, so the chain stops and
			// further enemies come only from deaths.
			Invoke("AcivateChunkOfZombies" , timeToAcivateNext);
		}
	}

	private void AcivateChunkOfZombiesOnDeath()
	{
		float chunk = chunkCount;
		for (int i = 0; i < enemyVisibleList.Count; i++)
		{
			// Unlike AcivateChunkOfZombies, this checks no MaxEnemiesAtTime cap and does not
			// reschedule itself; it runs once per removeEnemy call.
			if(chunk > 0 && enemyVisibleList[i].activeSelf == false)
			{
				EnemyController _enemyController = enemyVisibleList[i].GetComponent<EnemyController>();
				if(_enemyController.moveDownStart)
				{
					_enemyController.PlayCeilingAnimation();
					_enemyController.isFallingDown = true;
				}
				else if(_enemyController.moveUpOnStart)
				{
					_enemyController.PlayApearGroundAnimation();
					_enemyController.isApearingFromGround = true;
				}
				
				else
				{
					_enemyController.isActive = true;
				}
				
				chunk--;
				enemyVisibleList[i].SetActive(true);
				currentActiveZombies++;
			}
		}
	}

	public bool isAllAcivated()
	{
		// An empty wave counts as fully activated, which also ends the timed chain.
		if(enemyVisibleList.Count>0)
		{
			bool value = true;
			for (int i = 0; i < enemyVisibleList.Count; i++)
			{
				if(enemyVisibleList[i].activeSelf == false)
				{	
					value = false;
					break;
				}
			}
			return value;
		}
		else
			return true;
	}

	public bool isMissionCleard()
	{
		if(enemyVisibleList.Count>0)
		{
			// True only once every enemy has been removed; enemies still in the list keep it false
			// even while hidden.
			return false;
		}
		else
			return true;
	}
}
