using UnityEngine;

/// <summary>
/// Owned and selected state of the weapons and shields, and the weapon buttons of the store.
/// Weapon numbers count from 1, as in UserPrefs.unlockedWeapons and selectedWeapons.
/// </summary>
public class StoreMenuStatus : MonoBehaviour {

	// Weapon 1's button first. Each has the children "use" (UILabel), "glow" and "dollar" (UISprite),
	// as BuyWeaponMenuManager sets them after a purchase.
	public GameObject[] weaponButtons;

	void Start () {

		// unlocked weapon code
		if (UserPrefs.unlockedWeaponsCount == 0) {
			UserPrefs.unlockedWeapons[0] = 1; // weapon_1 is the initial weapon
			UserPrefs.unlockedWeaponsCount = 1;
			UserPrefs.selectedWeapons = new int[] {1};
			UserPrefs.Save();
		}

		SetStatusOfWeapons();
	}

	/// <summary>
	/// Owned weapons read "Use" without the dollar sign, locked ones show their price; the
	/// selected weapon glows.
	/// </summary>
	public void SetStatusOfWeapons()
	{
		for (int i = 0; i < weaponButtons.Length; i++) {
			Transform weaponBtn = weaponButtons[i].transform;
			if (IsWeaponUnlocked(i + 1)) {
				weaponBtn.FindChild("use").GetComponent<UILabel>().text = "Use";
				weaponBtn.FindChild("dollar").GetComponent<UISprite>().enabled = false;
			}
			else {
				weaponBtn.FindChild("use").GetComponent<UILabel>().text = WeaponController.weaponsList[i].Price.ToString();
				weaponBtn.FindChild("dollar").GetComponent<UISprite>().enabled = true;
			}
			weaponBtn.FindChild("glow").gameObject.SetActive(IsWeaponSelected(i + 1));
		}
	}

	public static bool IsWeaponUnlocked(int weaponNo)
	{
		for (int i = 0; i < UserPrefs.unlockedWeaponsCount; i++) {
			if (UserPrefs.unlockedWeapons[i] == weaponNo)
				return true;
		}
		return false;
	}

	public static bool IsWeaponSelected(int weaponNo)
	{
		for (int i = 0; i < UserPrefs.selectedWeapons.Length; i++) {
			if (UserPrefs.selectedWeapons[i] == weaponNo)
				return true;
		}
		return false;
	}

	// Shield numbers count from 1, as ShieldID and UserPrefs.currentShieldType do.
	public static bool IsShieldSelected(int shieldNo)
	{
		return UserPrefs.currentShieldType == shieldNo;
	}
}
