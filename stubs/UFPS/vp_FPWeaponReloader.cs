// Stands in for UFPS's vp_FPWeaponReloader: reloads the vp_FPWeaponShooter on its object. A reload takes ReloadDuration
// seconds (scaled time), during which the weapon does not fire, and then fills the load from the reserve. The shooter
// asks for one when it runs empty; TryReload starts one at any time the load is not full and the reserve has rounds
// (or is endless). With the game's no-reload boost a reload takes no time (that check is in vp_GameCalls.cs).
using UnityEngine;

public partial class vp_FPWeaponReloader : MonoBehaviour
{
	public float ReloadDuration = 1f;
	public int Reloads;

	bool m_Reloading;
	float m_ReloadEndTime;

	public bool IsReloading { get { return m_Reloading; } }

	// The game's no-reload boost (vp_GameCalls.cs): sets duration to 0 while it is on.
	partial void BoostDuration(ref float duration);

	/// <summary>Starts a reload; returns false when already reloading, full, or out of reserve.</summary>
	public bool TryReload()
	{
		vp_FPWeaponShooter shooter = GetComponent<vp_FPWeaponShooter>();
		if (m_Reloading || shooter == null || shooter.AmmoCount >= shooter.AmmoMaxCount || !shooter.CanRefill) return false;
		float duration = ReloadDuration;
		BoostDuration(ref duration);
		m_Reloading = true;
		m_ReloadEndTime = Time.time + duration;
		if (duration <= 0f) Finish(shooter);
		return true;
	}

	void Update()
	{
		if (m_Reloading && Time.time >= m_ReloadEndTime) Finish(GetComponent<vp_FPWeaponShooter>());
	}

	void OnDisable() { m_Reloading = false; }

	void Finish(vp_FPWeaponShooter shooter)
	{
		m_Reloading = false;
		Reloads++;
		if (shooter != null) shooter.RefillAmmo();
	}
}
