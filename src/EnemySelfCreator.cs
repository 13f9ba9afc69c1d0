/*
 * Spawns one enemy per listed name when the scene starts. Each prefab is loaded from Resources by
 * the enum's text and placed at this object's x and z. Each enemy is registered with the wave and
 * given the spawn flags, and a drop-from-above enemy starts with its first mesh hidden until it
 * touches Roof.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class EnemySelfCreator : MonoBehaviour {
	public List<EnemyEnums.Name> dinosaurName;
	public float position;
	public EnemyEnums.States StartingStance;
	private EnemyController enemyController;
	public bool moveDownStart;
	public bool moveUpOnStart;
	public bool useCustomValue;
	public EnemyWave enemyWave;
	public bool isOnGroundActive;

	// Use this for initialization
	void Start () {
		StartCoroutine (spawn());
	}

	public GameObject instantiateEnemy(GameObject Position,EnemyEnums.Name pEnemyName){
		if (!Position) {
			return null;
		}
		// Moves the given object itself to the height in position before instantiating.
		Position.transform.position = new Vector3 (Position.transform.position.x,position,Position.transform.position.z);

		GameObject enemy = null;
		string enemyName = pEnemyName.ToString();
		enemy = (GameObject)GameObject.Instantiate (Resources.Load(enemyName), Position.transform.position, Position.transform.rotation);
		enemyController = enemy.GetComponent<EnemyController> ();
		enemy.GetComponent<EnemyController> ().State = StartingStance;
		enemy.GetComponent<EnemyController> ().name = pEnemyName;
		return enemy;
	}

	private IEnumerator spawn()
	{
		GameObject enemy = null;
		int i = 0;

		while(i<dinosaurName.Count)
		{
			// Drops start 11 units up and rises start 13 units below. useCustomValue, or neither
			// flag, keeps this object's height.
			if (!useCustomValue) {
				if (moveDownStart) {
					position = 11f;
				} else if (moveUpOnStart) {
					position = -13f;
				} else
					position = gameObject.transform.position.y;
			} else {
				position = gameObject.transform.position.y;
			}
			enemy = instantiateEnemy (gameObject, dinosaurName [i]);
			enemyController = enemy.GetComponent<EnemyController> ();
			enemyWave.addEnemy (enemy);
			enemyController.enemyWave = enemyWave;
			if (GetComponent<Renderer> ())
				GetComponent<Renderer> ().enabled = false;
			enemyController.moveDownStart = moveDownStart;
			enemyController.moveUpOnStart = moveUpOnStart;
            enemyController.isOnGroundActive = isOnGroundActive;
			if (moveDownStart) {
				enemyController.Meshes [0].SetActive (false);
			}
			i++;
		}
		// The whole loop runs in one frame; the wait comes only after every enemy exists.
		yield return new WaitForSeconds(0.5f);
	}
}
