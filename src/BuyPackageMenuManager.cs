/*
 * Shows the package held in GameManager.currentPackage and lets the player buy it with in-game
 * cash. Awake registers the object with MenuManager and then fills the labels with the price, the
 * med-kit count, the gun name and the shield name. On OK, if the price is higher than
 * UserPrefs.totalCash, the game moves to the BUYCASH state. Otherwise the cash is deducted, the
 * package contents are written into UserPrefs, the data is saved and the menus scene is reloaded.
 * CANCEL reloads the menus scene without changing anything.
 */
using UnityEngine;
using System.Linq;

public class BuyPackageMenuManager : IMenuManager
{
    public GameObject priceLabel;
    public GameObject GunLabel;
    public GameObject ShieldLabel;
    public GameObject MedicalKitLabel;
    public GameObject GunLabelValue;
    public GameObject ShieldLabelValue;
    public GameObject MedicalKitLabelValue;

    private void Awake()
    {
        sendReferenceToMenuManager();
        // Adding the price to an empty string turns the number into text.
        priceLabel.GetComponent<UILabel>().text = string.Empty + SingeltonBase<GameManager>.Instance.currentPackage.price;
        setPackage();

    }

    private void setPackage()
    {
        this.MedicalKitLabel.GetComponent<UILabel>().text = "MED-KITS";
        this.GunLabel.GetComponent<UILabel>().text = "GUN";
        this.ShieldLabel.GetComponent<UILabel>().text = "SHEILD";

        this.MedicalKitLabelValue.GetComponent<UILabel>().text = string.Empty + SingeltonBase<GameManager>.Instance.currentPackage.medicalKit.PackCount;
        this.GunLabelValue.GetComponent<UILabel>().text = string.Empty + SingeltonBase<GameManager>.Instance.currentPackage.gun.Name;
        this.ShieldLabelValue.GetComponent<UILabel>().text = string.Empty + SingeltonBase<GameManager>.Instance.currentPackage.shield.Name;
    }

    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.BuyPackageMenuManager, this.gameObject);
    }

    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            case ButtonNames.ButtonName.CANCEL:
                {
                    Application.LoadLevelAsync("MenusScene");
                    // Time.timeScale is set back to 1 so the menus scene runs at normal speed.
                    Time.timeScale = 1;
                   
                    break;
                }
            case ButtonNames.ButtonName.OK:
                {
                    // The comparison is strict, so a price equal to the cash is affordable: with a
                    // price of 500 and 500 cash the purchase goes ahead and leaves 0.
                    if (SingeltonBase<GameManager>.Instance.currentPackage.price > UserPrefs.totalCash)
                    {

                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYCASH);

                    }
                    else
                    {
                        UserPrefs.totalCash -= SingeltonBase<GameManager>.Instance.currentPackage.price;
                        UserPrefs.totalHealthKits += SingeltonBase<GameManager>.Instance.currentPackage.medicalKit.PackCount;
                        UserPrefs.currentShieldType = SingeltonBase<GameManager>.Instance.currentPackage.shield.ShieldID;
                        // The shield is refilled to totalShieldValue, and shieldFactor stores the
                        // negative of the package shield's Damage.
                        UserPrefs.shield = UserPrefs.totalShieldValue;
                        UserPrefs.shieldFactor = -SingeltonBase<GameManager>.Instance.currentPackage.shield.Damage;

                        // Contains comes from System.Linq. A gun that is already unlocked is not
                        // added again, so buying a second package with the same gun leaves the
                        // list unchanged. A new ID is written at index unlockedWeaponsCount, and
                        // the count is then advanced.
                        if (!UserPrefs.unlockedWeapons.Contains(SingeltonBase<GameManager>.Instance.currentPackage.gun.WeaponID))
                        {
                            UserPrefs.unlockedWeapons[UserPrefs.unlockedWeaponsCount] = SingeltonBase<GameManager>.Instance.currentPackage.gun.WeaponID;
                            UserPrefs.unlockedWeaponsCount++;
                        }
                        // Slot 0 of selectedWeapons becomes the package gun whether or not it was
                        // newly unlocked.
                        UserPrefs.selectedWeapons[0] = SingeltonBase<GameManager>.Instance.currentPackage.gun.WeaponID;
                        // The data is saved before the scene load starts.
                        UserPrefs.Save();
                        Application.LoadLevelAsync("MenusScene");
                        Time.timeScale = 1;
                    }
                    break;
                }
        }
    }
}
