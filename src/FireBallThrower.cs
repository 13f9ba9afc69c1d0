/*
 * Each time this is enabled, waits timeToActivate seconds, then shows the fireball at this
 * object's position and rotation, aimed at the enemy's current player target.
 */
using UnityEngine;

public class FireBallThrower : MonoBehaviour {
	public GameObject fireBall;
	public EnemyController enemyController;
	public float timeToActivate = 1f;

	void OnEnable () {
		Invoke("EnableFireBal", timeToActivate);
	}

	void EnableFireBal(){
		fireBall.SetActive(true);
		fireBall.transform.position = transform.position;
		fireBall.transform.rotation = transform.rotation;
		fireBall.transform.LookAt(enemyController.modeController.getPlayerTarget().transform);
	}
}
