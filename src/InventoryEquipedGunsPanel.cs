/*
 * Shows the equipped guns with their name, ammo and level stars. When enabled, the slot marked as
 * main controller fills the listed slots from the saved gun list. Each slot writes its labels and
 * then reveals its stars one at a time through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class InventoryEquipedGunsPanel : MonoBehaviour
{
    public bool isMainControllerItem = false;
    public UILabel gunNameLabel;
    public UILabel bulletsInfoLabel;
    public UISprite gunSprite;
    public GameObject[] upGradeLevels;
    [HideInInspector]
    public int gunId;
    public InventoryEquipedGunsPanel[] InventoryGunPanel;
    void OnEnable()
    {
        if (isMainControllerItem)
        {
            setEquipedPanels();
        }
    }

    void setEquipedPanels()
    {
        int index = 0;
        PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
        for (int i = 0; i < playerData.GunsList.Length; i++)
        {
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
        // Shows capacity over total bullets in bold, e.g. "30/120".
        bulletsInfoLabel.text = "[b]" + playerGun.capicty + "/" + playerGun.totalBullets + "[/b]";
        gunSprite.spriteName = "s_gun_" + playerGun.id;
        gunId = playerGun.id;

        // Every star is hidden and reset first, so the reveal below starts from a blank row.
        for (int i = 0; i < upGradeLevels.Length; i++)
        {
            upGradeLevels[i].SetActive(false);
            upGradeLevels[i].GetComponent<UISprite>().spriteName = "empty-star";
        }

        StartCoroutine(updateGunLevel(playerGun));
    }

    /// <summary>
    /// Reveals one star every 0.1 seconds, filled while the index is below gunLevel. With five
    /// stars and gunLevel 2, the first two appear filled and the last three empty, and the row is
    /// complete after 0.5 seconds.
    /// </summary>
    IEnumerator updateGunLevel(PlayerGunSerialized playerGun)
    {

        for (int i = 0; i < upGradeLevels.Length; i++)
        {
            yield return new WaitForSeconds(0.1f);
            if (i < playerGun.gunLevel)
            {
                upGradeLevels[i].GetComponent<UISprite>().spriteName = "filled-star";
                upGradeLevels[i].SetActive(true);
            }
            else
            {
                upGradeLevels[i].GetComponent<UISprite>().spriteName = "empty-star";
                upGradeLevels[i].SetActive(true);
            }

        }
    }
}
