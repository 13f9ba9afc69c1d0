/*
 * Fills the mission briefing panel for the current mission and runs its recommended-gun shortcut.
 * The mission is read from MissionManager.mission at the one-based UserPrefs.currentMissionNo, and
 * its first recommended item is a one-based index into the player's GunsList. Each time the panel
 * is enabled it shows the mission text, rewards and difficulty, animates the gun's upgrade stars
 * and shows one action button for the gun's state; clicking that button opens the weapon screen to
 * equip, buy or upgrade, then refreshes the buttons.
 */
using UnityEngine;
using System.Collections;

public class MissionsController : MonoBehaviour
{

    public UILabel missionDifficulty;
    public UILabel missionDiscription;
    public UILabel missionCash;
    public UILabel missionGold;


    public MainMManager mainMManager;
    public WeaponShopManager weaponShopMenuManager;

    public UISprite missionSkull;
    public UISprite missionEnv;

    public UISprite recommendedWeapon;
    public GameObject recommendedWeaponBuyBtn;
    public GameObject recommendedWeaponEquipBtn;
    public GameObject recommendedWeaponUpgradeBtn;
    public GameObject recommendedWeaponEquipedBtn;

    public PlayerDataController.GUN_STATE recommendedGunState = PlayerDataController.GUN_STATE.LOCKED;

    public UISprite gunStatusSprite;

 
	
	public GameObject[] upGradeLevels;

    void OnEnable ()
	{
		// Both IDs are one-based: mission 3 reads mission[2], and a recommended ID of 4 reads
		// GunsList[3].
		int RecommendedGunId = MissionManager.mission [UserPrefs.currentMissionNo - 1].recommendedItems [0];
		PlayerGunSerialized recommendedGun = SingeltonBase<PlayerDataController>.Instance.playerData.GunsList[RecommendedGunId-1];
		refreshContents (recommendedGun);
		updateGunBtnStatus ();
	}

	public void refreshContents (PlayerGunSerialized playerGun)
	{

		missionDiscription.text = MissionManager.mission [UserPrefs.currentMissionNo - 1].missionDescription;
		// Boss missions are labelled HARD while other difficulties print their enum name; the
		// skull sprite below still uses the lowercased enum name, bosses included.
		if (MissionManager.mission [UserPrefs.currentMissionNo - 1].mission_difficulty == MissionControler.MISSION_DIFFICULTY.BOSS) {
            missionDifficulty.text = "[b]DIFFICULTY : HARD[/b]";
		} else {
            missionDifficulty.text = "[b]DIFFICULTY : " + MissionManager.mission[UserPrefs.currentMissionNo - 1].mission_difficulty.ToString() + "[/b]";	

		}
		missionCash.text = MissionManager.mission [UserPrefs.currentMissionNo - 1].cashToEarn.ToString ();
		missionGold.text = MissionManager.mission [UserPrefs.currentMissionNo - 1].gold.ToString ();
		missionSkull.spriteName = MissionManager.mission [UserPrefs.currentMissionNo - 1].mission_difficulty.ToString ().ToLower ();
		
		recommendedWeapon.spriteName = "b_gun_"+playerGun.id;

		// All pips are hidden and emptied first so the coroutine can reveal them one at a time
		// from a blank row.
		foreach (var pip in upGradeLevels) {
			pip.SetActive (false);
			pip.GetComponent<UISprite>().spriteName = "empty-star";
		}
        
		StartCoroutine(updateGunLevel (playerGun));
        
	}

	
	/// <summary>
	/// Reveals one pip every 0.1 seconds; with gunLevel 3 and five pips, the first three show
	/// filled stars and the last two empty ones, the whole row taking about half a second.
	/// </summary>
	IEnumerator updateGunLevel (PlayerGunSerialized playerGun)
	{

        for (int i = 0; i < upGradeLevels.Length; i++)
		{
			yield return new WaitForSeconds(0.1f);

			if (i < playerGun.gunLevel)
			{
                upGradeLevels[i].GetComponent<UISprite>().spriteName = "filled-star";
                upGradeLevels[i].SetActive (true);
			}
			else
			{
                upGradeLevels[i].GetComponent<UISprite>().spriteName = "empty-star";
                upGradeLevels[i].SetActive(true);
			}
		}      
	}

    /// <summary>
    /// Shows one button matching the gun's state: Buy when locked, Equip when unlocked, and for an
    /// equipped gun Upgrade below level 5 or Equipped at level 5. Any other state leaves the
    /// buttons as they were.
    /// </summary>
    public void updateGunBtnStatus()
    {

        int recommendedId = MissionManager.mission[UserPrefs.currentMissionNo - 1].recommendedItems[0];
        PlayerGunSerialized recommendedGun = SingeltonBase<PlayerDataController>.Instance.playerData.GunsList[recommendedId- 1];
        

        if (recommendedGun.gunState == PlayerDataController.GUN_STATE.LOCKED)
        {
            recommendedWeaponBuyBtn.SetActive(true);
            recommendedWeaponEquipBtn.SetActive(false);
            recommendedWeaponUpgradeBtn.SetActive(false);
            recommendedWeaponEquipedBtn.SetActive(false);

        }
        else if (recommendedGun.gunState == PlayerDataController.GUN_STATE.UNLOCKED)
        {
            recommendedWeaponBuyBtn.SetActive(false);
            recommendedWeaponEquipBtn.SetActive(true);
            recommendedWeaponUpgradeBtn.SetActive(false);
            recommendedWeaponEquipedBtn.SetActive(false);

        }
        else if (recommendedGun.gunState == PlayerDataController.GUN_STATE.EQUIPED)
        {
            recommendedWeaponBuyBtn.SetActive(false);
            recommendedWeaponEquipBtn.SetActive(false);
            
            if (recommendedGun.gunLevel == 5)
            {
                recommendedWeaponUpgradeBtn.SetActive(false);
                recommendedWeaponEquipedBtn.SetActive(true);
            }
            else
            {
                recommendedWeaponUpgradeBtn.SetActive(true);
                recommendedWeaponEquipedBtn.SetActive(false);
            }

        }
    }

    public void onClickRecommendedGunBtn()
    {
        int recommendedId = MissionManager.mission[UserPrefs.currentMissionNo - 1].recommendedItems[0];
        PlayerGunSerialized recommendedGun = SingeltonBase<PlayerDataController>.Instance.playerData.GunsList[recommendedId - 1];
		// An equipped gun at level 5 opens nothing; only the buttons are refreshed.
		if (recommendedGun.gunLevel != 5 || recommendedGun.gunState != PlayerDataController.GUN_STATE.EQUIPED)
		{
            if (recommendedGun.gunState == PlayerDataController.GUN_STATE.UNLOCKED)
            {
				// Opens the equip-change sub-screen, passing the enum value's hash code as its
				// identifier, before showing the weapon screen.
				mainMManager.ShowSubScreen(MainMManager.SUB_SCREEN_NAMES.CHANGE_EQUIPED_GUNS.GetHashCode());
                mainMManager.showWeaponScreen(); 
				
            }

            else if (recommendedGun.gunState == PlayerDataController.GUN_STATE.LOCKED)
            {
                // For a locked gun the weapon screen is shown, the shop entry for the recommended
                // ID is selected and its purchase is started; the equipped branch below does the
                // same but starts an upgrade.
                mainMManager.showWeaponScreen(); 
                GunItemStats selectedGun  = weaponShopMenuManager.getGunItemStats(MissionManager.mission[UserPrefs.currentMissionNo - 1].recommendedItems[0]);
				weaponShopMenuManager.OnGunSelected(selectedGun.gameObject);
				weaponShopMenuManager.OnBuyWeapon();
               
            }
            else if (recommendedGun.gunState == PlayerDataController.GUN_STATE.EQUIPED)
            {
                mainMManager.showWeaponScreen(); 
                GunItemStats selectedGun = weaponShopMenuManager.getGunItemStats (MissionManager.mission [UserPrefs.currentMissionNo - 1].recommendedItems [0]);
                weaponShopMenuManager.OnGunSelected(selectedGun.gameObject);
				weaponShopMenuManager.OnUpgrade();
               
            }
		}
        
        // Runs after every branch, including the level-5 case that opens nothing, so the buttons
        // reflect whatever state the shop calls left behind.
        updateGunBtnStatus();
 
    }
}
