// Stands in for UFPS's vp_FPWeapon (as this project modified it): the weapon part the game reads and sets. With
// isAutoAim the weapon's shots go straight along the aim, without spread (see vp_FPWeaponShooter).
using UnityEngine;

public class vp_FPWeapon : MonoBehaviour
{
	public bool isAutoAim;
}
