/*
 * Serializable save record for currency, rank, consumables, shield, boosts and the player's guns.
 * The data controller writes and reads it as one object.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData
{
    /// <summary>
    /// These are starting values for a new save. When a save is read back, BinaryFormatter restores
    /// every field, private ones included, from the file without running these initializers.
    /// </summary>
    private long PlayerGold = 90;
    private long PlayerCash = 100;
    private int PlayerRank = 1;
    private int PlayerMedKits = 1;
    private int PlayerGernades = 2;
    private long PlayerExpPoints = 0;
    public float PlayerSheildValue = 1;
    public int PlayerSheildLevel = 0;
    public float MAX_SHIELD_VALUE = 20;
    public int lastCompletedLevel = 1;
    public int gameVersion = 1;
    public bool PlayerShieldEnable = false;
    public int lastSelectedGun = 1;
    public bool isNoReload=false;
    public bool isInfiniteBullets=false;
    public bool isfiftyPercentDamage = false;
    public bool isFireRatethirty = false;
    public bool isDoubleCash = false;
    public bool isAutoAim = false;
    public int tutorialState = 0;
    [SerializeField]
    public PlayerGunSerialized[] GunsList;
    public bool autoFire = false;
    public bool isGunSwape = false;
    /// <summary>
    /// Getters and setters
    /// </summary>
    public long getPlayerGold()
    {
        return PlayerGold;
    }

    public long getPlayerCash()
    {
        return PlayerCash;
    }

    public int getPlayerRank()
    {
        return PlayerRank;
    }

    public int getPlayerMedKits()
    {
        return PlayerMedKits;
    }

    public int getPlayerGernades()
    {
        return PlayerGernades;
    }

    public long getPlayerExperiencePoints()
    {
        return PlayerExpPoints;
    }

    /// <summary>
    /// Each set method adds its argument to the stored value instead of replacing it, so a negative
    /// value spends: 90 gold after setPlayerGold(-30) becomes 60.
    /// </summary>
    public void setPlayerGold(long value)
    {
        PlayerGold += value;
    }

    public void setPlayerCash(long value)
    {
        PlayerCash += value;
    }

    public void setPlayerRank(int value)
    {
        PlayerRank += value;
    }
    public void setPlayerMedKits(int value)
    {
        PlayerMedKits += value;
    }
    public void setPlayerGernades(int value)
    {
        PlayerGernades += value;
    }
    public void incrementRank()
    {
        PlayerRank++;
    }
    public void setPlayerExperiencePoints(long value)
    {
        PlayerExpPoints += value;
    }
}
