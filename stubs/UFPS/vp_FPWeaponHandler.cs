// Stands in for UFPS's vp_FPWeaponHandler (as this project modified it): the player's weapons are the vp_FPWeapon
// objects below it, in order, and one of them is out at a time. When the mission starts it takes out the weapon of the
// gun the game put in use (WeaponController.currentWeaponId, the gun last selected; that call is in vp_GameCalls.cs).
using UnityEngine;

public partial class vp_FPWeaponHandler : MonoBehaviour
{
	/// <summary>The weapon out: its place among the vp_FPWeapon objects below (0 for the first).</summary>
	public int CurrentWeaponIndex;

	// The game's gun in use (vp_GameCalls.cs).
	partial void StartWeapon(ref int index);

	void Start()
	{
		int index = CurrentWeaponIndex;
		StartWeapon(ref index);
		SetWeapon(index);
	}

	/// <summary>Takes out the weapon at index and puts the others away.</summary>
	public void SetWeapon(int index)
	{
		vp_FPWeapon[] weapons = GetComponentsInChildren<vp_FPWeapon>(true);
		for (int i = 0; i < weapons.Length; i++) weapons[i].gameObject.SetActive(i == index);
		CurrentWeaponIndex = index;
	}
}
