using UnityEngine;

/// <summary>
/// Shop catalogue of weapons, health kits and shields, and the weapon in use in a mission.
/// Item numbers count from 1 over itemsList: weapons first, then health kits, then shields.
/// </summary>
public class WeaponController : SingeltonBase<WeaponController>
{
	// WeaponID is the gun id (MissionControler.ITEM_ID + 1). Weapon 1 is given at the start, so its
	// price is 0 and weapons 2-9 add up to UserPrefs.totalPriceOfAllWeapons (17650). ZoomValue is
	// the field of view while aiming; it is 40 without aim (SoldierCameraCS).
	public static Weapon[] weaponsList = new Weapon[] {
		new Weapon(0, "Scorpion Vz61", "s_gun_1", 1, 35f),
		new Weapon(400, "SMG V6", "s_gun_2", 2, 35f),
		new Weapon(800, "AK74", "s_gun_3", 3, 30f),
		new Weapon(1200, "Shotgun Advance", "s_gun_4", 4, 35f),
		new Weapon(1750, "Colt M4", "s_gun_5", 5, 30f),
		new Weapon(2300, "Shotgun SciFi", "s_gun_6", 6, 35f),
		new Weapon(3000, "Rail Gun", "s_gun_7", 7, 25f),
		new Weapon(3700, "SciFi Rifle", "s_gun_8", 8, 25f),
		new Weapon(4500, "M240 LMG", "s_gun_9", 9, 30f)
	};

	// PackCount is the number of kits a pack adds (BuyPackageMenuManager).
	private static HealthKit[] healthKitsList = new HealthKit[] {
		new HealthKit(0, 200, "Med-Kit Pack 1", 1, "medical-kit-pack1"),
		new HealthKit(0, 500, "Med-Kit Pack 2", 3, "medical-kit-pack2"),
		new HealthKit(0, 750, "Med-Kit Pack 3", 5, "medical-kit-pack3")
	};

	// ShieldID is the value of UserPrefs.currentShieldType, where 0 is no shield.
	private static Shield[] shieldsList = new Shield[] {
		new Shield(10, 300, "Armor 1", "armor1", 1),
		new Shield(20, 600, "Armor 2", "armor2", 2),
		new Shield(30, 900, "Armor 3", "armor3", 3),
		new Shield(40, 1200, "Armor 4", "armor4", 4)
	};

	public static int weaponsCount = weaponsList.Length;
	public static int healthKitCount = healthKitsList.Length;
	public static Item[] itemsList = joinItems();

	public static int currentWeaponId = 0;
	public static Weapon currentWeapon;

	public bool IsFirstFire = true;
	public GameObject objectDeployPoint;

	static Item[] joinItems()
	{
		Item[] items = new Item[weaponsList.Length + healthKitsList.Length + shieldsList.Length];
		weaponsList.CopyTo(items, 0);
		healthKitsList.CopyTo(items, weaponsList.Length);
		shieldsList.CopyTo(items, weaponsList.Length + healthKitsList.Length);
		return items;
	}

	// The getters take the 1-based number of a weapon, health kit or shield and return its
	// 0-based index in itemsList.
	public static int getWeapon(int weaponNo)
	{
		return weaponNo - 1;
	}

	public static int getMedKit(int medKitNo)
	{
		return weaponsCount + medKitNo - 1;
	}

	public static int getShield(int shieldNo)
	{
		return weaponsCount + healthKitCount + shieldNo - 1;
	}

	/// <summary>
	/// Takes the weapon of a starting mission from the gun last equipped in the save.
	/// </summary>
	public static void refreshCurrentWeapon()
	{
		currentWeaponId = SingeltonBase<PlayerDataController>.Instance.playerData.lastSelectedGun - 1;
		currentWeapon = weaponsList[currentWeaponId];
	}
}
