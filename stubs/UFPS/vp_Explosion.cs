// Stands in for UFPS's vp_Explosion (as this project modified it): the grenade's blast. When it appears it hurts the
// enemies within Radius once: a collider whose object or a parent has the game's EnemyController makes that enemy
// take EnemyController.getExplosionHit(Damage), once an enemy and not on a dead one (that call is in vp_GameCalls.cs).
// The blast goes away after LifeTime seconds.
using UnityEngine;

public partial class vp_Explosion : MonoBehaviour
{
	public float Radius = 5f;
	public float Damage = 200f;
	public float LifeTime = 2f;

	// The game's enemies in reach take the blast (vp_GameCalls.cs).
	partial void HitEnemies(Collider[] colliders);

	void Start()
	{
		HitEnemies(Physics.OverlapSphere(transform.position, Radius));
		Destroy(gameObject, LifeTime);
	}
}
