/*
 * Keeps the player's save data for the whole game and stores it as one binary file under the
 * persistent data path. On Awake it loads the file, or builds defaults from the scene's gun
 * definitions when there is no file or the file cannot be read. It then writes the result straight
 * back and survives scene loads. Other components change playerData in place and call Save.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class PlayerDataController : SingeltonBase<PlayerDataController>
{
    [HideInInspector]
    public PlayerData playerData = new PlayerData();
    /// <summary>
    /// Scene gun definitions used only to seed a new save; their count sets the length of the saved
    /// gun list.
    /// </summary>
    public PlayerGun[] GunsList;
    private const string DataFileName = "/zombiehuntindata.dat";

    [System.Serializable]
    public enum GUN_STATE
    {
        /// <summary>
        /// The gun switcher never picks LOCKED guns, UNLOCKED ones can be equipped, and EQUIPED
        /// ones fill the inventory slots.
        /// </summary>
        LOCKED,
        UNLOCKED,
        EQUIPED
    }

    // Only the save data's own types may be created when reading the file.
    class PlayerDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(PlayerData).FullName)
                return typeof(PlayerData);
            if (typeName == typeof(PlayerGunSerialized).FullName)
                return typeof(PlayerGunSerialized);
            if (typeName == typeof(PlayerGunSerialized[]).FullName)
                return typeof(PlayerGunSerialized[]);
            if (typeName == typeof(GUN_STATE).FullName)
                return typeof(GUN_STATE);
            // Any other type name stops deserialization, and Load catches this and falls back to
            // defaults.
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }

    void Awake()
    {
        // Saving right after loading writes a file on first run and replaces a save that failed to
        // read with the defaults.
        Load();
        Save();
        DontDestroyOnLoad(gameObject);
    }


    void SetDefaultData()
    {
        // Only the gun list, version and auto-fire are reset here; the other fields keep whatever
        // playerData already held.
        playerData.GunsList = new PlayerGunSerialized[GunsList.Length];
        playerData.gameVersion = 1;
        playerData.autoFire = false;
        for (int i = 0; i < GunsList.Length; i++)
        {
            playerData.GunsList[i] = new PlayerGunSerialized();
            playerData.GunsList[i].capicty = GunsList[i].capicty;
            playerData.GunsList[i].damage = GunsList[i].damage;
            playerData.GunsList[i].fireRate = GunsList[i].fireRate;
            playerData.GunsList[i].gunLevel = GunsList[i].gunLevel;
            playerData.GunsList[i].gunState = GunsList[i].gunState;
            playerData.GunsList[i].id = GunsList[i].id;
            playerData.GunsList[i].isAutoAim = GunsList[i].isAutoAim;
            playerData.GunsList[i].name = GunsList[i].name;
            playerData.GunsList[i].priceCash = GunsList[i].priceCash;
            playerData.GunsList[i].priceGold = GunsList[i].priceGold;
            playerData.GunsList[i].unlockRank = GunsList[i].unlockRank;
            playerData.GunsList[i].aboutGunMessage = GunsList[i].aboutGunMessage;
            playerData.GunsList[i].accuracy = GunsList[i].accuracy;
            playerData.GunsList[i].reloadTime = GunsList[i].reloadTime;
            playerData.GunsList[i].totalBullets = GunsList[i].totalBullets;
        }
    }

    void ExportData()
    {
    }

    void ImportData()
    {
    }
    void RestoreData()
    {
        ImportData();
    }

    public void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create replaces any existing save.
        FileStream file = File.Create(Application.persistentDataPath + DataFileName);
        bf.Serialize(file, playerData);
        file.Close();
    }

    public void Load()
    {
        if (File.Exists(Application.persistentDataPath + DataFileName))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new PlayerDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + DataFileName, FileMode.Open);
            // A save that cannot be read is treated as no save: the defaults are set instead.
            try
            {
                playerData = (PlayerData)bf.Deserialize(file);
            }
            catch (SerializationException)
            {
                SetDefaultData();
            }
            finally
            {
                file.Close();
            }
            RestoreData();
        }
        else
        {
            SetDefaultData();
        }
    }
}
