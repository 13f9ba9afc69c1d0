/*
 * Applies saved gun stats to the weapon it sits on each time it is enabled. It finds the player
 * inventory above it and the weapon, shooter and reloader beside it, then matches its id against
 * the inventory's ammo types. It copies auto-aim, fire rate and reload time from the saved gun at
 * position id - 1, with the global boosts taking priority.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCapacityController : MonoBehaviour
{
    [HideInInspector]
    public vp_PlayerInventory m_Inv = null;
    public vp_UnitType unitType;
    string weaponName = "Bullet";
    public int capacity = 50;
    public int id = 1;

    vp_FPWeapon weapon;
    vp_FPWeaponShooter weaponShooter;
    vp_FPWeaponReloader weaponReloader;

    /// <summary>
    /// Static, so the list outlives the scene; each instance adds itself once in Start.
    /// </summary>
    public static List<PlayerCapacityController> CapacityList = new List<PlayerCapacityController> ();

    [SerializeField, HideInInspector]
    void Start ()
    {

        CapacityList.Add(this);
    }

    void OnEnable()
    {
        if (SingeltonBase<PlayerDataController>.Instance)
        {
            PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
            m_Inv = transform.GetComponentInParent<vp_PlayerInventory>();
            weapon = transform.GetComponent<vp_FPWeapon>();
            weaponShooter = transform.GetComponent<vp_FPWeaponShooter>();
            weaponReloader = transform.GetComponent<vp_FPWeaponReloader>();
            if (m_Inv)
            {
                for (int i = 0; i < m_Inv.m_ItemCapInstances.Count; i++)
                {
                    // Matches the ammo type named "Bullet" plus id, so id 3 looks for "Bullet3".
                    if (m_Inv.m_ItemCapInstances[i].Type.name == weaponName + id)
                    {
                        // The owned auto-aim boost turns auto-aim on for every gun and sets spread
                        // to zero; otherwise the gun's own flag is used.
                        if (playerData.isAutoAim)
                        {
                            weapon.isAutoAim = true;
                            weaponShooter.ProjectileSpread = 0;
                        }
                        else
                        {
                            weapon.isAutoAim = playerData.GunsList[id - 1].isAutoAim;
                        }
                        weaponShooter.ProjectileFiringRate = playerData.GunsList[id - 1].fireRate;
                        if (playerData.isFireRatethirty)
                        {
                            // The boost lowers the value by 30% of the gun's rate, so 0.5 becomes
                            // 0.5 - 0.15 = 0.35.
                            weaponShooter.ProjectileFiringRate -= (playerData.GunsList[id - 1].fireRate * 30) / 100;
                        }
                        weaponReloader.ReloadDuration = playerData.GunsList[id-1].reloadTime;
                        
                    }
                }
            }

        }
    }
}
