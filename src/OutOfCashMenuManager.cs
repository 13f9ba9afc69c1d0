/*
 * Handles the out-of-cash popup. Start registers with MenuManager and, when the inspector-set
 * state is UNLOCKALLWEAPONS, prices the in-app button from the total price of all weapons. CANCEL
 * returns to the previous game state, OK opens the bank screen, and INAPP buys the package whose
 * tier matches the price shown.
 */
using UnityEngine;

public class OutOfCashMenuManager : IMenuManager
{
    public GameObject inappBtn;
    /// <summary>
    /// Set in the inspector; this class reads it only in Start.
    /// </summary>
    public GameManager.GameState state;

	void Start () 
	{
		sendReferenceToMenuManager();
        if (state == GameManager.GameState.UNLOCKALLWEAPONS)
        {
            setInAppValues();
        }
	}

	
	void Update () 
	{

	}

    void setInAppValues()
    {
        // There are three tiers of total weapon price: above 9000, 5001 to 9000, and 5000 or less.
        // For example, 7000 falls in the middle tier. The label must sit on a child named
        // cashLabel.
        if (UserPrefs.totalPriceOfAllWeapons > 9000)
        {
            inappBtn.transform.FindChild("cashLabel").GetComponent<UILabel>().text = "$2.99";
        }
        else if (UserPrefs.totalPriceOfAllWeapons <= 9000 && UserPrefs.totalPriceOfAllWeapons > 5000)
        {
            inappBtn.transform.FindChild("cashLabel").GetComponent<UILabel>().text = "$1.99";
        }
        else if (UserPrefs.totalPriceOfAllWeapons <= 5000)
        {
            inappBtn.transform.FindChild("cashLabel").GetComponent<UILabel>().text = "$0.99";
        }
        // The button is hidden when the unlocked weapon count is exactly 6.
        if (UserPrefs.unlockedWeaponsCount == 6)
        {
            inappBtn.SetActive(false);
        }
        


    }

    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.OutOfCashMenuManager, this.gameObject);
    }

	public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            case ButtonNames.ButtonName.CANCEL:
               SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
                break;
            case ButtonNames.ButtonName.OK:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKSCREEN);
                break;
            case ButtonNames.ButtonName.INAPP:
                // These are the same thresholds as setInAppValues, so the package bought matches
                // the price on the label.
                if (UserPrefs.totalPriceOfAllWeapons > 9000)
                {
                    SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.zombies.rivalry.100gold");
                }
                else if (UserPrefs.totalPriceOfAllWeapons <= 9000 && UserPrefs.totalPriceOfAllWeapons > 5000)
                {
                    SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.zombies.rivalry.250gold");
                }
                else if (UserPrefs.totalPriceOfAllWeapons <= 5000)
                {
                    SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.zombies.rivalry.650gold");
                }
                break;
        }
    }

}
