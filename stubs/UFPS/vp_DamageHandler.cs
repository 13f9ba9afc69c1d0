// Stands in for UFPS's vp_DamageHandler, vp_FPPlayerDamageHandler and vp_DamageInfo (as this project modified them):
// something that has health and takes damage. GetDamageHandlerOfCollider finds the handler on a collider's object or a
// parent. The player's handler (vp_FPPlayerDamageHandler, on the player) takes each blow off its health (not while the
// game's shield is up) and reports the new health to the game's HealthManager.subtractHealth, which shows it and ends
// or offers to revive the mission (that call is in vp_GameCalls.cs).
using UnityEngine;

public class vp_DamageInfo
{
	public enum DamageType { Bullet }

	public float Damage;
	/// <summary>What dealt the damage (the attacker's transform).</summary>
	public Transform Source;
	public DamageType Type;

	public vp_DamageInfo(float damage, Transform source, DamageType type)
	{
		Damage = damage;
		Source = source;
		Type = type;
	}
}

public class vp_DamageHandler : MonoBehaviour
{
	public float MaxHealth = 100f;
	public float CurrentHealth;

	public bool IsDead { get { return CurrentHealth <= 0f; } }

	protected virtual void Awake() { CurrentHealth = MaxHealth; }

	/// <summary>The damage handler on the collider's object or one of its parents; null when there is none.</summary>
	public static vp_DamageHandler GetDamageHandlerOfCollider(Collider col)
	{
		return col == null ? null : col.GetComponentInParent<vp_DamageHandler>();
	}

	/// <summary>Takes a blow off the health; at 0 the handler dies (Die: the "OnDeath" message to its object).</summary>
	public virtual void Damage(vp_DamageInfo info)
	{
		if (!enabled || info == null || IsDead) return;
		CurrentHealth = Mathf.Min(CurrentHealth - info.Damage, MaxHealth);
		if (IsDead) Die();
	}

	public virtual void Die() { SendMessage("OnDeath", SendMessageOptions.DontRequireReceiver); }

	/// <summary>Back to full health.</summary>
	public virtual void Refill() { CurrentHealth = MaxHealth; }
}

public partial class vp_FPPlayerDamageHandler : vp_DamageHandler
{
	// The game's player health takes the blow (vp_GameCalls.cs): reported is set when a HealthManager was told.
	partial void ReportToGame(vp_DamageInfo info, ref bool reported);
	partial void RefillGame();

	/// <summary>
	/// Takes the blow off the player's health, unless the game's shield is up (the game then drains the shield), and
	/// calls HealthManager.subtractHealth with the new health (not clamped at 0). A health the game set on HealthManager
	/// since the last blow (a refill, a revive) is taken over first.
	/// </summary>
	public override void Damage(vp_DamageInfo info)
	{
		if (!enabled || info == null) return;
		bool reported = false;
		ReportToGame(info, ref reported);
		if (reported) return;
		CurrentHealth = Mathf.Min(CurrentHealth - info.Damage, MaxHealth);
		if (IsDead) Die();
	}

	public override void Refill()
	{
		base.Refill();
		RefillGame();
	}
}
