// Stands in for the places where this project's modified UFPS called the game: a shot on a zombie goes to
// EnemyController.getHit, and a blow on the player to HealthManager.subtractHealth. They are kept in this file, apart
// from the rest of the rig (partial methods): they need the game's EnemyController and HealthManager to build, and
// without this file the rig builds and runs alone (a shot then only damages vp_DamageHandlers, a blow only the
// handler's own health). The game's types appear only inside method bodies here.
using UnityEngine;

public partial class vp_FPWeaponShooter
{
	partial void HitEnemy(RaycastHit hit, Ray ray, ref bool handled)
	{
		EnemyController enemy = hit.collider.GetComponentInParent<EnemyController>();
		if (enemy == null) return;
		handled = true;
		if (!enemy.isDead) enemy.getHit(hit, ProjectileDamage, ray);
	}
}

public partial class vp_FPPlayerDamageHandler
{
	float m_LastReported = float.NaN;

	partial void ReportToGame(vp_DamageInfo info, ref bool reported)
	{
		// The game's player health: on this object, a parent, a child, or elsewhere in the scene.
		HealthManager hm = GetComponentInParent<HealthManager>();
		if (hm == null) hm = GetComponentInChildren<HealthManager>();
		if (hm == null) hm = FindObjectOfType<HealthManager>();
		if (hm == null) return;
		reported = true;
		// A health the game set since the last blow (a health kit, a revive) counts from now on.
		if (!float.IsNaN(m_LastReported) && hm.health != m_LastReported) CurrentHealth = hm.health;
		if (!hm.isSheildActive()) CurrentHealth = Mathf.Min(CurrentHealth - info.Damage, MaxHealth);
		m_LastReported = CurrentHealth;
		hm.subtractHealth(CurrentHealth);
	}

	partial void RefillGame()
	{
		// The game's player health: on this object, a parent, a child, or elsewhere in the scene.
		HealthManager hm = GetComponentInParent<HealthManager>();
		if (hm == null) hm = GetComponentInChildren<HealthManager>();
		if (hm == null) hm = FindObjectOfType<HealthManager>();
		if (hm == null) return;
		hm.health = CurrentHealth;
		m_LastReported = CurrentHealth;
	}
}
