/*
 * Inspector definition of one gun's starting stats and state. PlayerDataController copies each
 * field into a PlayerGunSerialized when it builds a new save.
 */
using UnityEngine;

public class PlayerGun : MonoBehaviour {

    public int id;
    public string name;
    public float damage;
    public float fireRate;
    public bool isAutoAim;
    public int capicty;
    public int priceCash;
    public int priceGold;
    public int unlockRank;
    public PlayerDataController.GUN_STATE gunState = PlayerDataController.GUN_STATE.LOCKED;
    public int gunLevel = 1;
    public string aboutGunMessage;
    public float accuracy;
    public float reloadTime;
    public int totalBullets;
}
