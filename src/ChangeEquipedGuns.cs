/*
 * Shows equipped guns in inventory slots and lets a slot swap its gun for the next owned one. When
 * enabled, the slot marked as main controller fills every listed slot from the saved gun list.
 * changeGun then walks the list from a remembered position and equips the first unlocked gun it
 * finds. It unequips the slot's old gun, saves the player data, and moves the position past the
 * new gun, wrapping to the start.
 */
using UnityEngine;

public class ChangeEquipedGuns : MonoBehaviour
{
    public bool isMainControllerItem = false;
    public UILabel gunNameLabel;
    public UISprite gunSprite;
    [HideInInspector]
    public int gunId;
    /// <summary>
    /// Index in GunsList where the next search begins; it is reset to 0 on every enable.
    /// </summary>
    int lastSearchedId = 0;
    public ChangeEquipedGuns[] InventoryGunPanel;
    void OnEnable()
    {
        if (isMainControllerItem)
        {
            setEquipedPanels();
        }
        lastSearchedId = 0;
    }

    void setEquipedPanels()
    {
        int index = 0;
        PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
        for (int i = 0; i < playerData.GunsList.Length; i++)
        {
            // Equipped guns go into slots in list order, and once all slots are filled the rest
            // are skipped.
            if (index < InventoryGunPanel.Length && playerData.GunsList[i].gunState == PlayerDataController.GUN_STATE.EQUIPED)
            {
                InventoryGunPanel[index].refreshContents(playerData.GunsList[i]);
                index++;
            }
        }
    }

    public void refreshContents(PlayerGunSerialized playerGun)
    {
        gunNameLabel.text = "[b]"+ playerGun.name + "[/b]";
        gunSprite.spriteName = "s_gun_" + playerGun.id;
        gunId = playerGun.id;
    }

    public void changeGun(GameObject go)
    {
        PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
        ChangeEquipedGuns equipedGuns = go.GetComponent<ChangeEquipedGuns>();
        // A search that found nothing after a mid-list start is retried once from 0, so guns
        // earlier in the list are still reached. With five guns and a start of 3, finding no
        // unlocked gun at 3 or 4 sends the search back to 0.
        int index = getNextOwnedGun();
        if (index == -1 && lastSearchedId != 0)
        {
            lastSearchedId = 0;
            index = getNextOwnedGun();
        }
        if (index != -1)
        {
            // Indexes by gunId - 1, so a gun's id is taken as its one-based position in GunsList.
            playerData.GunsList[equipedGuns.gunId - 1].gunState = PlayerDataController.GUN_STATE.UNLOCKED;
            playerData.GunsList[index].gunState = PlayerDataController.GUN_STATE.EQUIPED;
            SingeltonBase<PlayerDataController>.Instance.playerData.lastSelectedGun = playerData.GunsList[index].id;
            
            SingeltonBase<GAManager>.Instance.LogDesignEvent("WeaponSelectionMenu:" + playerData.GunsList[index].name + ":Equipped");
            SingeltonBase<PlayerDataController>.Instance.Save();
            refreshContents(playerData.GunsList[index]);
            // For example, equipping index 4 of five guns gives 5, which wraps to 0.
            lastSearchedId = index + 1;
            if (lastSearchedId >= playerData.GunsList.Length)
                lastSearchedId = 0;
        }
        
    }

    int getNextOwnedGun()
    {
        PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
        for (int i = lastSearchedId; i < playerData.GunsList.Length; i++)
        {
            if (playerData.GunsList[i].gunState == PlayerDataController.GUN_STATE.UNLOCKED)
            {
                return i;
            }

        }

        return -1;
    }
}
