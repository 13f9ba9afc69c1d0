/*
 * Builds the mission-select screen from saved progress in UserPrefs. Start first seeds a new
 * player's data, with mission 1 played and unlocked and weapon 1 unlocked and selected.
 * SetStatusOfMissions then positions the grid, fills counts, and sets each mission's lock, stars,
 * image, recommended item, price and buy button. Scene objects are found by tag or by names ending
 * in a mission number, and a tagged object's mission number is parsed from an ancestor's name.
 */
using UnityEngine;

public class MissionScreenStatus : MonoBehaviour {
	public GameObject[] missions;
	public GameObject missionsPanel;
	public GameObject missionsGrid;

	public enum ShieldTypes
	{
		// UserPrefs.currentShieldType starts at 0, and 0 means no shield (MissionCompleteMenuManager).
		SHIELD_NONE = 0
	}

	/// <summary>
	/// Indexed by recommended item number minus one, so item 1 maps to the first entry.
	/// </summary>
	private string[] itemsSprites = new string[] {"05","06","04","01","03","02","medical-kit-pack1","medical-kit-pack2",
		"medical-kit-pack3","armor1","armor2","armor3","armor4"};

	// Use this for initialization
	void Start () {
	
		// A zero unlocked count for the current environment marks a first visit. Mission 1 goes
		// into slot 0 of both the played and unlocked lists, and both counts rise so LevelIsPlayed
		// and LevelIsUnlocked can find it.
		if (UserPrefs.unlockedLevelsCount[UserPrefs.currentEnvironmentNo] == 0) {
			UserPrefs.playedLevels[UserPrefs.currentEnvironmentNo,0] = 1; // level 1 mission 1 unlocked
			UserPrefs.playedLevelsCount[UserPrefs.currentEnvironmentNo]++;
			UserPrefs.unlockedLevels[UserPrefs.currentEnvironmentNo,0] = 1; // level 1 mission 1 unlocked
			UserPrefs.unlockedLevelsCount[UserPrefs.currentEnvironmentNo]++;
			UserPrefs.Save();
		}

		// unlocked weapon code
		if (UserPrefs.unlockedWeaponsCount == 0) {
			UserPrefs.unlockedWeapons[0] = 1; // unlock weapon_1 as it is set as initial weapon
			UserPrefs.unlockedWeaponsCount = 1; // change total unlocked weapon to 1 as weapon_1 is unlocked
			
			// selected weapon will be set wether weapons are unlocked
			// or not because bnguns are visible and selectable also.
			UserPrefs.selectedWeapons = new int[] {1}; // set weapon_1 as selected in slot 1
			UserPrefs.Save();
		}

		SetStatusOfMissions ();

	}

	// Update is called once per frame
	void Update () {

	}

	public void disableMissions(int id)
	{		
		missionsPanel.SetActive (false);
	}
	
	
	public void SetStatusOfMissions()
	{
				
		// Everything below depends on scene objects found by name, so without the grid the method
		// leaves and changes nothing.
		if(!GameObject.Find("MissionsGrid")) // called just to see whether the store scene is loaded by loadig the scene through mission map
			return;
		
		// The grid moves left 1260 units per mission: mission 1 gives x = 4.3, and mission 3 gives
		// x = -2520 + 4.3 = -2515.7.
		missionsGrid.transform.localPosition = new Vector3 ((UserPrefs.currentMissionNo-1)*-1260+4.3f, 158.5738f, -5.050786f); // only set when the scene is loaded the singlton call make senc and causing the problem
		
		SliderIndicator.Instance.Set(UserPrefs.currentMissionNo, UserPrefs.currentMissionNo);
		
		SetStatusOfRecommendedWeapons();
		
		GameObject[] MissionHealthLabel = GameObject.FindGameObjectsWithTag ("MissionHealthLabel");
		foreach (GameObject mHL in MissionHealthLabel) {
			mHL.GetComponent<UILabel>().text = UserPrefs.totalHealthKits.ToString();
		}
		
		GameObject[] MissionTimerLabel = GameObject.FindGameObjectsWithTag ("MissionTimerLabel");
		foreach (GameObject mTL in MissionTimerLabel) {
			mTL.GetComponent<UILabel>().text = UserPrefs.timeFreezers.ToString();
		}
			
		SetGunsStatus(); // code for sseting status of guns according to the mission level
		
		// Missions are numbered from 1, and their objects are named with that number, such as
		// gold1 and lock1. starsOnMissions and MissionManager.mission are zero-based, so they are
		// read at i-1.
		for(int i=1;i<=UserPrefs.totalMissions[UserPrefs.currentEnvironmentNo];i++){
			
			UISprite goldStar = GameObject.Find ("gold"+i).GetComponent<UISprite>();
			UISprite LockImage = GameObject.Find ("lock"+i).GetComponent<UISprite>();
			UISprite MissionImage = GameObject.Find ("Sprite (mission-view)"+i).GetComponent<UISprite>();
			
			// code to set the Lock image visibilty
			
			
			if(LevelIsUnlocked(i, UserPrefs.currentEnvironmentNo)) {
				// The lock sprite is only ever disabled here; through LevelIsUnlocked, mission 1
				// always counts as unlocked.
				LockImage.enabled = false;
			}
			
			// Zero stars hides the gold star; otherwise the star count is the sprite name, so 2
			// stars shows sprite "2".
			if(UserPrefs.starsOnMissions[i-1]==0)
				goldStar.enabled = false;
			
			else{
				goldStar.spriteName = UserPrefs.starsOnMissions[i-1].ToString();
			}
			
			MissionImage.spriteName = MissionManager.mission[i-1].missionImage;
		}	
		
	
	}
	public void SetStatusofWeapons()
	{
		
	}
	public void setRecBG()
	{
		
		GameObject[] RecGunBG = GameObject.FindGameObjectsWithTag("RecGunBG");	
		foreach (GameObject RecGun in RecGunBG) {
			// The mission number is whatever follows the first seven characters of the ancestor's
			// name; for example, a seven-character prefix followed by 4 gives mission 4. A
			// non-numeric rest makes int.Parse throw.
			int missionNo = int.Parse(RecGun.transform.parent.parent.name.Substring(7));
			int itemNumber =  MissionManager.mission[missionNo-1].recommendedItems[UserPrefs.currentEnvironmentNo];
			
			if(StoreMenuStatus.IsWeaponUnlocked(itemNumber))
				RecGun.GetComponent<UISprite>().spriteName="blue_bg";
			else
				RecGun.GetComponent<UISprite>().spriteName="grey_bg";
			
		}
	}
	
	public void SetStatusOfRecommendedWeapons()
	{
		GameObject[] RecGunSprites = GameObject.FindGameObjectsWithTag("RecGunSprites");	
		foreach (GameObject RecGun in RecGunSprites) {
			int missionNo = int.Parse(RecGun.transform.parent.parent.parent.name.Substring(7));
			// Item numbers start at 1, so item 3 selects itemsSprites[2], "04"; MakePixelPerfect
			// then sizes the sprite to its source.
			RecGun.GetComponent<UISprite>().spriteName = itemsSprites[MissionManager.mission[missionNo-1].recommendedItems[0]-1];
			RecGun.GetComponent<UISprite>().MakePixelPerfect();
		}
	}
	
	public void setItemButton(int missionNo, int itemNo, GameObject gunBuyBtn)
	{
		UIImageButton gunButton = gunBuyBtn.GetComponent<UIImageButton>();
		
		// EQUIPPED is shown when the item is a selected weapon. It is also shown when the item
		// number is above 9 and, after subtracting the health kit and weapon counts, it is a
		// selected shield.
		if (StoreMenuStatus.IsWeaponSelected (itemNo) || ( StoreMenuStatus.IsShieldSelected(itemNo-(WeaponController.healthKitCount + WeaponController.weaponsCount)) && 
			itemNo > 9)) {   
				    gunBuyBtn.GetComponentInChildren<UILabel>().text = "EQUIPPED";
					gunBuyBtn.GetComponentInChildren<UISprite>().spriteName = "equipped-up";
						gunBuyBtn.GetComponentInChildren<UISprite>().MakePixelPerfect ();
						gunButton.normalSprite = "equipped-up";
						gunButton.hoverSprite = "equipped-up";
						gunButton.pressedSprite = "equipped-up";
						
						// The attention animation and iTween are turned off for owned items; only
						// the BUY branch turns the animation on.
						AnimateButton AB = gunBuyBtn.GetComponent<AnimateButton>();
			if(AB)
				AB.enabled = false;
						
						iTween iT = gunBuyBtn.GetComponent<iTween>();
						if(iT)
							iT.enabled = false;
		}else if(StoreMenuStatus.IsWeaponUnlocked(itemNo)){
			    gunBuyBtn.GetComponentInChildren<UILabel>().text = "EQUIP";
						gunBuyBtn.GetComponentInChildren<UISprite>().spriteName = "equip-up";
						gunBuyBtn.GetComponentInChildren<UISprite>().MakePixelPerfect ();
						gunButton.normalSprite = "equip-up";
						gunButton.hoverSprite = "equip-up";
						gunButton.pressedSprite = "equip-up";
						
						AnimateButton AB = gunBuyBtn.GetComponent<AnimateButton> ();
			if (AB)
				AB.enabled = false;
			
			iTween iT = gunBuyBtn.GetComponent<iTween> ();
			if (iT)
				iT.enabled = false;
		} else {
			AnimateButton AB = gunBuyBtn.GetComponent<AnimateButton>();		
			if(AB)
			AB.enabled = true;
			
			gunBuyBtn.GetComponentInChildren<UILabel>().text = "BUY";
			gunBuyBtn.GetComponentInChildren<UISprite>().spriteName = "rec-buy-btn";
			gunBuyBtn.GetComponentInChildren<UISprite>().MakePixelPerfect ();
			gunButton.normalSprite = "rec-buy-btn";
			gunButton.hoverSprite = "rec-buy-btn";
			gunButton.pressedSprite = "rec-buy-btn-press";
		}

	}
	
	public void SetGunsStatus()
	{		
		SetStatusofWeapons();
		
		GameObject[] GunPrices = GameObject.FindGameObjectsWithTag("GunPrice");	
		foreach (GameObject GunPrice in GunPrices) {
			int missionNo = int.Parse(GunPrice.transform.parent.parent.parent.name.Substring(7));
			int itemNumber =  MissionManager.mission[missionNo-1].recommendedItems[0];		
			
			// An owned recommended item hides its price label and both cash holders for that
			// mission, named with and without the C; a holder not found in the scene is skipped.
			if(StoreMenuStatus.IsWeaponUnlocked(itemNumber)){
				
				GunPrice.SetActive(false);
				
				GameObject cashHolder = GameObject.Find("cashHolder"+missionNo);
				if(cashHolder != null)
					cashHolder.SetActive(false);
				
				cashHolder = GameObject.Find("cashHolderC"+missionNo);
				if(cashHolder != null)
					cashHolder.SetActive(false);
			
			}
			else{			
				GunPrice.GetComponent<UILabel>().text = WeaponController.itemsList[itemNumber-1].Price.ToString();
			}
		}
		
		GameObject[] GunBuyBtns = GameObject.FindGameObjectsWithTag("GunBuyBtn");	
		foreach (GameObject gunBuyBtn in GunBuyBtns) {
			int missionNo = int.Parse(gunBuyBtn.transform.parent.parent.parent.name.Substring(7));
			int itemNumber =  MissionManager.mission[missionNo-1].recommendedItems[0];
			
			setItemButton(missionNo,itemNumber,gunBuyBtn);						
		}
		
		
			
	}

	public static bool LevelIsPlayed(int levelNo, int environmentNo)
	{	
		// Only the first playedLevelsCount slots of the environment's row are searched, so entries
		// past the count are ignored.
		for (int i=0; i<UserPrefs.playedLevelsCount[environmentNo]; i++) {
			if(UserPrefs.playedLevels[environmentNo , i] == levelNo)
			{
				return true;
			}
		}	
		return false;
	}

	public static bool LevelIsUnlocked(int levelNo, int environmentNo)
	{	
		if(levelNo == 1)
			return true;
		for (int i=0; i<UserPrefs.unlockedLevelsCount[environmentNo]; i++) {
			if(UserPrefs.unlockedLevels[environmentNo , i] == levelNo)
			{
				return true;
			}
		}	
		return false;
	}
}
