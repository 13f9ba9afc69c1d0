/*
 * Saved copy of one gun, with the same fields as PlayerGun. It is stored in PlayerData.GunsList,
 * and gun state changes such as equipping are made here before saving.
 */
using UnityEngine;
using System;

[Serializable]
public class PlayerGunSerialized {

    public int id;
    public string name;
    public float damage;
    public float fireRate;
    public bool isAutoAim;
    public int capicty;
    public int priceCash;
    public int priceGold;
    public int unlockRank;
    public PlayerDataController.GUN_STATE gunState= PlayerDataController.GUN_STATE.LOCKED;
    public int gunLevel;
    public string aboutGunMessage;
    public float accuracy;
    public float reloadTime;
    public int totalBullets;
}
