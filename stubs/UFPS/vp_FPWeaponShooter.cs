// Stands in for UFPS's vp_FPWeaponShooter (as this project modified it): fires the weapon. On each TryFire it shoots,
// once every ProjectileFiringRate seconds (scaled time) at most, while it has rounds loaded (AmmoCount; an empty weapon
// asks its vp_FPWeaponReloader to reload). A shot is ProjectileCount raycasts from the aiming camera (the Camera above
// the weapon, else Camera.main) along its forward, spread by up to ProjectileSpread degrees (none with
// vp_FPWeapon.isAutoAim); the player's own colliders and triggers are passed through. A ray that meets a collider whose
// object or a parent has the game's EnemyController calls EnemyController.getHit(hit, ProjectileDamage, ray) (not on a
// dead enemy; that call is in vp_GameCalls.cs); any other collider with a vp_DamageHandler is damaged by
// ProjectileDamage.
// The game counts each shot and each hit on an enemy (MissionManager.IncrimentTotalShots/Hits, for the mission's
// accuracy), and its unlimited-ammo boost makes the reserve endless (both in vp_GameCalls.cs).
using UnityEngine;

public partial class vp_FPWeaponShooter : MonoBehaviour
{
	/// <summary>Seconds between two shots.</summary>
	public float ProjectileFiringRate = 0.3f;
	/// <summary>Most a ray leaves the aim, in degrees.</summary>
	public float ProjectileSpread = 0f;
	/// <summary>Rays a shot (more than one for a shotgun), each dealing ProjectileDamage.</summary>
	public int ProjectileCount = 1;
	public float ProjectileDamage = 10f;
	public float ProjectileRange = 1000f;

	/// <summary>Rounds loaded.</summary>
	public int AmmoCount = 30;
	/// <summary>Rounds a full load holds.</summary>
	public int AmmoMaxCount = 30;
	/// <summary>The reserve's unit type in the player's vp_PlayerInventory; none means an endless reserve.</summary>
	public vp_UnitType AmmoType;

	public int ShotsFired;

	float m_NextShotTime;

	// The game's unlimited-ammo boost (vp_GameCalls.cs): endless is set while it is on.
	partial void EndlessReserve(ref bool endless);

	/// <summary>The reserve of rounds left in the inventory (int.MaxValue without AmmoType or inventory).</summary>
	public int ReserveCount
	{
		get
		{
			vp_PlayerInventory inv = GetComponentInParent<vp_PlayerInventory>();
			return AmmoType == null || inv == null ? int.MaxValue : inv.GetUnitCount(AmmoType);
		}
	}

	/// <summary>Whether a reload may draw rounds: the reserve has some, or it is endless.</summary>
	public bool CanRefill
	{
		get
		{
			bool endless = false;
			EndlessReserve(ref endless);
			return endless || ReserveCount > 0;
		}
	}

	/// <summary>Fills the load from the reserve (what vp_FPWeaponReloader does when a reload ends); an endless reserve is not drawn on.</summary>
	public void RefillAmmo()
	{
		int need = AmmoMaxCount - AmmoCount;
		if (need <= 0) return;
		bool endless = false;
		EndlessReserve(ref endless);
		vp_PlayerInventory inv = GetComponentInParent<vp_PlayerInventory>();
		AmmoCount += endless || AmmoType == null || inv == null ? need : inv.TryRemoveUnits(AmmoType, need);
	}

	/// <summary>Shoots once if the weapon is ready (rate, rounds, not reloading); returns whether it shot.</summary>
	public bool TryFire()
	{
		if (!enabled || !gameObject.activeInHierarchy || Time.time < m_NextShotTime) return false;
		vp_FPWeaponReloader reloader = GetComponent<vp_FPWeaponReloader>();
		if (reloader != null && reloader.IsReloading) return false;
		if (AmmoCount <= 0)
		{
			if (reloader != null) reloader.TryReload();
			return false;
		}
		Fire();
		if (AmmoCount <= 0 && reloader != null) reloader.TryReload();
		return true;
	}

	// The game counts the shot (vp_GameCalls.cs).
	partial void ShotFired();

	void Fire()
	{
		AmmoCount--;
		ShotsFired++;
		ShotFired();
		m_NextShotTime = Time.time + ProjectileFiringRate;

		Camera cam = GetComponentInParent<Camera>();
		if (cam == null) cam = Camera.main;
		Transform aim = cam != null ? cam.transform : transform;
		vp_FPWeapon weapon = GetComponent<vp_FPWeapon>();
		bool straight = weapon != null && weapon.isAutoAim;

		for (int i = 0; i < Mathf.Max(1, ProjectileCount); i++)
		{
			Vector3 dir = aim.forward;
			if (!straight && ProjectileSpread > 0f)
				dir = aim.rotation * (Quaternion.Euler(UnityEngine.Random.Range(-ProjectileSpread, ProjectileSpread), UnityEngine.Random.Range(-ProjectileSpread, ProjectileSpread), 0f) * Vector3.forward);
			Ray ray = new Ray(aim.position, dir);
			RaycastHit hit;
			if (CastShot(ray, out hit)) HitTarget(hit, ray);
		}
	}

	// The nearest collider along the ray that is neither the shooter's own rig nor a trigger.
	bool CastShot(Ray ray, out RaycastHit found)
	{
		vp_FPController body = GetComponentInParent<vp_FPController>();
		Transform own = body != null ? body.transform : transform;
		foreach (RaycastHit h in Physics.RaycastAll(ray, ProjectileRange))
		{
			if (h.collider == null || h.collider.isTrigger || h.collider.transform.IsChildOf(own)) continue;
			found = h;
			return true;
		}
		found = new RaycastHit();
		return false;
	}

	// The game's enemy takes the shot (vp_GameCalls.cs): handled is set when the collider belongs to an EnemyController.
	partial void HitEnemy(RaycastHit hit, Ray ray, ref bool handled);

	void HitTarget(RaycastHit hit, Ray ray)
	{
		bool handled = false;
		HitEnemy(hit, ray, ref handled);
		if (handled) return;
		vp_DamageHandler handler = vp_DamageHandler.GetDamageHandlerOfCollider(hit.collider);
		if (handler != null) handler.Damage(new vp_DamageInfo(ProjectileDamage, transform, vp_DamageInfo.DamageType.Bullet));
	}
}
