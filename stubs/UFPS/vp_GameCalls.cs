// Stands in for the places where this project's modified UFPS called the game: a shot on a zombie goes to
// EnemyController.getHit, a grenade's blast to EnemyController.getExplosionHit, and a blow on the player to
// HealthManager.subtractHealth; shots and hits are counted for the mission (MissionManager), the boosts the player
// bought act on the weapon (no reload: ModeController.isNoReloadBoost; unlimited ammo: PlayerData.isInfiniteBullets),
// each gun's ammo reserve ("Bullet" + id) starts from the save (PlayerData.GunsList[id - 1].totalBullets), from which
// each round fired comes off, saved with the mission's results, the HUD's fire button holds the fire
// (MenuManager.setAutoManualFire), the binocular zooms the camera (UserPrefs.BinocolarZoomValue) and the mission starts
// with the gun in use (WeaponController.currentWeaponId). They are kept in this file, apart from the rest of the rig
// (partial methods): they need the game's classes to build, and without this file the rig builds and runs alone (a shot
// then only damages vp_DamageHandlers, a blow only the handler's own health). The game's types appear only inside
// method bodies here.
using UnityEngine;

public partial class vp_FPWeaponShooter
{
	partial void HitEnemy(RaycastHit hit, Ray ray, ref bool handled)
	{
		EnemyController enemy = hit.collider.GetComponentInParent<EnemyController>();
		if (enemy == null) return;
		handled = true;
		if (enemy.isDead) return;
		MissionManager.IncrimentTotalHits();
		enemy.getHit(hit, ProjectileDamage, ray);
	}

	partial void ShotFired()
	{
		MissionManager.IncrimentTotalShots();
		bool endless = false;
		EndlessReserve(ref endless);
		if (endless || AmmoType == null) return;
		PlayerGunSerialized gun = SingeltonBase<PlayerDataController>.Instance.playerData.GunsList[int.Parse(AmmoType.name.Substring("Bullet".Length)) - 1];
		gun.totalBullets = Mathf.Max(0, gun.totalBullets - 1);
	}

	partial void EndlessReserve(ref bool endless)
	{
		endless = SingeltonBase<PlayerDataController>.Instance.playerData.isInfiniteBullets;
	}
}

public partial class vp_PlayerInventory
{
	partial void SavedUnits()
	{
		PlayerGunSerialized[] guns = SingeltonBase<PlayerDataController>.Instance.playerData.GunsList;
		for (int id = 1; id <= guns.Length; id++) SetUnitCount(new vp_UnitType("Bullet" + id), guns[id - 1].totalBullets);
	}
}

public partial class vp_FPWeaponReloader
{
	partial void BoostDuration(ref float duration)
	{
		if (ModeController.isNoReloadBoost) duration = 0f;
	}
}

public partial class vp_Explosion
{
	partial void HitEnemies(Collider[] colliders)
	{
		var hurt = new System.Collections.Generic.List<EnemyController>();
		foreach (Collider col in colliders)
		{
			EnemyController enemy = col.GetComponentInParent<EnemyController>();
			if (enemy == null || enemy.isDead || hurt.Contains(enemy)) continue;
			hurt.Add(enemy);
			enemy.getExplosionHit(Damage);
		}
	}
}

public partial class vp_UITouchButton
{
	partial void Pressed(bool pressed)
	{
		SingeltonBase<MenuManager>.Instance.setAutoManualFire(pressed);
	}
}

public partial class vp_FPPlayerDamageHandler
{
	float m_LastReported = float.NaN;

	// The game's player health: on this object, a parent, a child, or elsewhere in the scene.
	HealthManager GameHealth()
	{
		HealthManager hm = GetComponentInParent<HealthManager>();
		if (hm == null) hm = GetComponentInChildren<HealthManager>();
		if (hm == null) hm = FindObjectOfType<HealthManager>();
		return hm;
	}

	partial void ReportToGame(vp_DamageInfo info, ref bool reported)
	{
		HealthManager hm = GameHealth();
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
		HealthManager hm = GameHealth();
		if (hm == null) return;
		hm.health = CurrentHealth;
		m_LastReported = CurrentHealth;
	}
}

public partial class vp_FPCamera
{
	partial void BinocularFieldOfView(ref float fieldOfView)
	{
		if (UserPrefs.isBinocolarZoomEnabled) fieldOfView = UserPrefs.BinocolarZoomValue;
	}
}

public partial class vp_FPWeaponHandler
{
	partial void StartWeapon(ref int index)
	{
		index = WeaponController.currentWeaponId;
	}
}
