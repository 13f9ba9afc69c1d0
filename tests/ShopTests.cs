// Jobs 3-6 on the main menu (view NewMenus/ZMainMenu): the mission briefing, the weapon screen, the equipped guns and the
// inventory, all by taps; then the rules they rest on. Also the main screen's gun shop and bank buttons.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Read through the singleton on each use, so after a new run it gives that run's data, not the
	/// last run's.
	/// </summary>
	static PlayerData Data { get { return SingeltonBase<PlayerDataController>.Instance.playerData; } }
	static PlayerGunSerialized Gun(int id) { return Data.GunsList[id - 1]; }
	static string Text(string name) { return Run.Find<UILabel>(name).text; }
	static string Sprite(string name) { return Run.Find<UISprite>(name).spriteName; }
	/// <summary>
	/// Host.Find returns only active objects, so a popup that is built but inactive counts as not
	/// shown.
	/// </summary>
	static bool Shown(string name) { return Host.Find(name) != null; }
	static bool TileShows(int gunId, string badge)
	{
		// A badge counts only when its object is active and its sprite enabled; either one off
		// hides it.
		Transform t = Host.Find("GunTile" + gunId).transform.Find(badge);
		return t.gameObject.activeSelf && t.GetComponent<UISprite>().enabled;
	}

	/// <summary>A save changed by change, then a new run on it with the daily bonus closed.</summary>
	static string Save(Action<PlayerData> change)
	{
		// The first run makes the folder and its save; change edits the live data, Save writes it,
		// and the new run then reads the change from the file.
		string folder = Run.Menus();
		change(Data);
		SingeltonBase<PlayerDataController>.Instance.Save();
		Open(folder);
		return folder;
	}

	static void Open(string folder)
	{
		Run.Menus(folder);
		// The daily bonus popup opens at each menu start and would cover the main screen; the wait
		// lets its closing end before the next tap.
		Run.Tap("DailyClose");
		Host.Wait(0.6f);
	}

	/// <summary>
	/// With the tutorial done, the mission buttons open the briefing instead of starting mission 1
	/// at once.
	/// </summary>
	static void Done(PlayerData d) { d.tutorialState = (int)TutorialController.TutorialState.DONE; }

	/// <summary>Taps a button that opens a popup or closes one, and lets its animation end.</summary>
	static void TapAndWait(string name)
	{
		Run.Tap(name);
		Host.Wait(0.6f);
	}

	/// <summary>
	/// Selects the tile, taps the buy or upgrade button and confirms, waiting for each popup so its
	/// buttons exist when tapped.
	/// </summary>
	static void BuyOnWeaponScreen(int gunId, string button)
	{
		Run.Tap("GunTile" + gunId);
		TapAndWait(button);
		TapAndWait("WeaponYes");
	}

	// Job 3
	[Fact]
	public void TheBriefingShowsTheMissionAndItsGunAndPlayStartsTheMission()
	{
		Save(Done);
		TapAndWait("EasyMission");
		Assert.Equal("Mission 01 : Clear the area.", Text("MissionDescription"));
		Assert.Equal("[b]DIFFICULTY : EASY[/b]", Text("MissionDifficulty"));
		Assert.Equal("3000", Text("MissionCash"));
		Assert.Equal("15", Text("MissionGold"));
		Assert.Equal("b_gun_1", Sprite("RecommendedGun"));
		// One filled star of five for the easy mission.
		Assert.Equal(new[] { "filled-star", "empty-star", "empty-star", "empty-star", "empty-star" },
			Enumerable.Range(1, 5).Select(i => Sprite("MissionStar" + i)).ToArray());
		// The equipped gun 1 below level 5 offers the upgrade, through the weapon screen.
		Assert.True(Shown("RecommendedUpgrade"));
		Assert.False(Shown("RecommendedBuy") || Shown("RecommendedEquip") || Shown("RecommendedEquipped"));
		TapAndWait("RecommendedUpgrade");
		Assert.True(Shown("WeaponScreen"));
		// The upgrade route lands on the weapon screen with gun 1 selected and the upgrade popup
		// already open.
		Assert.Equal("selected-gun", Sprite("GunTile1"));
		Assert.Equal("Upgrade this Gun?", Text("ConfirmBuyWeapon/Message"));
		TapAndWait("WeaponNo");
		Run.Tap("WeaponsBack");

		// Host.Tap with no frame after it: LOADING is set by the tap itself.
		Host.Tap(Host.Find("PlayMission"));
		Assert.Equal(GameManager.GameState.LOADING, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheMarkerPlaysMissionOneDuringTheTutorialAndPlayFromTheBriefingEndsTheTutorial()
	{
		// A fresh save has not finished the tutorial, so the mission button loads mission 1
		// without a briefing.
		Open(Run.Menus());
		Host.Tap(Host.Find("EasyMission"));
		Assert.False(Shown("MissionsScreen"));
		Assert.Equal(GameManager.GameState.LOADING, SingeltonBase<GameManager>.Instance.GetCurrentGameState());

		string folder = Save(d => d.tutorialState = (int)TutorialController.TutorialState.MISSION_ACCEPT);
		Run.Tap("EasyMission");
		Assert.True(Shown("MissionsScreen"));
		Run.Tap("PlayMission");
		// Nothing called Save here: tapping PlayMission wrote the DONE state, and the new run
		// reads it from the file.
		Run.Menus(folder);
		Assert.Equal((int)TutorialController.TutorialState.DONE, Data.tutorialState);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheBriefingOffersBuyForALockedGunEquipForAnOwnedOneAndNothingForAFullyUpgradedEquippedOne()
	{
		// Mission 4 recommends gun 2.
		Save(d => { Done(d); d.lastCompletedLevel = 4; });
		TapAndWait("MediumMission");
		Assert.Equal("b_gun_2", Sprite("RecommendedGun"));
		Assert.True(Shown("RecommendedBuy"));
		TapAndWait("RecommendedBuy");
		Assert.Equal("selected-gun", Sprite("GunTile2"));
		Assert.Equal("Buy this Gun?", Text("ConfirmBuyWeapon/Message"));
		Assert.Equal("2000", Text("ConfirmBuyWeapon/Price"));

		// Owned, even at level 5, it offers equip: the equipped-guns popup over the weapon screen.
		Save(d => { Done(d); d.lastCompletedLevel = 4; d.GunsList[1].gunState = PlayerDataController.GUN_STATE.UNLOCKED; d.GunsList[1].gunLevel = 5; });
		TapAndWait("MediumMission");
		Assert.True(Shown("RecommendedEquip"));
		Assert.False(Shown("RecommendedBuy") || Shown("RecommendedUpgrade"));
		TapAndWait("RecommendedEquip");
		Assert.True(Shown("WeaponScreen"));
		Assert.True(Shown("ChangeEquippedGuns"));

		// Gun 1, GunsList[0], is the equipped gun of a fresh save; at level 5 nothing is left to
		// offer.
		Save(d => { Done(d); d.GunsList[0].gunLevel = 5; });
		TapAndWait("EasyMission");
		Assert.True(Shown("RecommendedEquipped"));
		Assert.False(Shown("RecommendedUpgrade"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheBriefingShowsTheTargetsAndCashOfTheMissionItOpensFor()
	{
		// Mission 5: kill 2, earn 5000; the menu started on mission 1's.
		Save(d => { Done(d); d.lastCompletedLevel = 5; });
		TapAndWait("BossMission");
		// The label keeps the two spaces on each side of the count as the briefing builds them.
		Assert.Equal("Kill  2  GREEN_ZOMBIE_5", Text("Target1"));
		Assert.Equal("EARN 5000 CASH", Text("EarnCash"));
		Assert.Empty(Host.Errors);
	}

	// Job 4
	[Fact]
	public void OnTheWeaponScreenAGunIsBoughtForGoldAndTheSaveKeepsIt()
	{
		string folder = Run.Menus();
		// The save exists from the first run, so this second run on it opens with the daily bonus
		// closed.
		Open(folder);
		Run.Tap("WeaponsButton");
		// A fresh save has gun 3 locked; it costs 40 gold.
		Assert.True(TileShows(3, "Locked"));
		Run.Tap("GunTile3");
		TapAndWait("BuyGun");
		Assert.Equal("Buy this Gun?", Text("ConfirmBuyWeapon/Message"));
		Assert.Equal("40", Text("ConfirmBuyWeapon/Price"));
		Assert.Equal("confirm_gold", Sprite("ConfirmBuyWeapon/PriceIcon"));
		TapAndWait("WeaponYes");
		Assert.False(Shown("ConfirmBuyWeapon"));
		Assert.False(TileShows(3, "Locked"));
		Assert.True(TileShows(3, "Owned"));
		// The data changes at once, the gold label later: 90 − 40 = 50 after the wait.
		Host.Wait(2.2f);
		Assert.Equal("50", Text("GoldLabel"));
		// The menus scene loaded again, as after a mission: the weapon screen knows only the new scene's tiles.
		Application.LoadLevel("MenusScene");
		Host.Frames(2);
		Assert.All(GunItemStats.gunsStateList, tile => Assert.True(tile != null));

		Run.Menus(folder);
		Assert.Equal(50, Data.getPlayerGold());
		Assert.Equal(PlayerDataController.GUN_STATE.UNLOCKED, Gun(3).gunState);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CashPricesAreDeductedAndSavedAndUpgradesRaiseTheLevelUpToFive()
	{
		// setPlayerCash adds to the starting 100 cash, so the run opens with 14000; gun 2 costs
		// 2000, leaving 12000.
		string folder = Save(d => d.setPlayerCash(13900));
		Run.Tap("WeaponsButton");
		BuyOnWeaponScreen(2, "BuyGun");
		Assert.Equal(12000, Data.getPlayerCash());
		Assert.Equal(PlayerDataController.GUN_STATE.UNLOCKED, Gun(2).gunState);

		// The next level costs half the cash price for each level the gun has: 1000, 2000, 3000, 4000.
		for (int level = 1; level <= 4; level++)
		{
			TapAndWait("UpgradeGun");
			Assert.Equal("Upgrade this Gun?", Text("ConfirmBuyWeapon/Message"));
			Assert.Equal((1000 * level).ToString(), Text("ConfirmBuyWeapon/Price"));
			Assert.Equal("cash_1", Sprite("ConfirmBuyWeapon/PriceIcon"));
			TapAndWait("WeaponYes");
			Assert.Equal(level + 1, Gun(2).gunLevel);
		}
		// 12000 − (1000 + 2000 + 3000 + 4000) = 2000.
		Assert.Equal(2000, Data.getPlayerCash());
		// Level 5 is the last.
		Run.Tap("UpgradeGun");
		Assert.False(Shown("ConfirmBuyWeapon"));
		// Buy does nothing for an owned gun, upgrade nothing for a locked one.
		Run.Tap("BuyGun");
		Run.Tap("GunTile4");
		Run.Tap("UpgradeGun");
		Assert.False(Shown("ConfirmBuyWeapon"));

		Run.Menus(folder);
		Assert.Equal(2000, Data.getPlayerCash());
		Assert.Equal(5, Gun(2).gunLevel);
		Assert.Equal(PlayerDataController.GUN_STATE.UNLOCKED, Gun(2).gunState);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WithoutEnoughCashOrGoldThePopupSaysWhichAndLeadsToThatTabOfTheInventory()
	{
		// A fresh save has 100 cash and 90 gold, too little for gun 2 at 2000 cash and for gun 9,
		// which is paid in gold.
		Open(Run.Menus());
		Run.Tap("WeaponsButton");
		BuyOnWeaponScreen(2, "BuyGun");
		Assert.Equal("[b]YOU DON't Have \n Enough Cash![/b]", Text("OutOfCash/Message"));
		Assert.Equal("out-of-cash", Sprite("OutOfCash/Title"));
		// The popup's get button opens the store on the tab for the missing currency.
		TapAndWait("OutOfCashGet");
		Assert.False(Shown("OutOfCash"));
		Assert.True(Shown("StoreScreen"));
		Assert.True(Shown("CashPanel"));
		Assert.False(Shown("BoostPanel"));
		Assert.True(Run.Find<UISprite>("CashTab/Active").enabled);

		// StoreHome returns to the main screen, where the weapon screen can be opened again.
		Run.Tap("StoreHome");
		Run.Tap("WeaponsButton");
		BuyOnWeaponScreen(9, "BuyGun");
		Assert.Equal("[b]YOU DON't Have \n Enough Gold![/b]", Text("OutOfCash/Message"));
		Assert.Equal("gold_1", Sprite("OutOfCash/Icon"));
		TapAndWait("OutOfCashGet");
		Assert.True(Shown("GoldPanel"));
		Assert.True(Run.Find<UISprite>("GoldTab/Active").enabled);

		// Upgrading gun 1 costs 250 cash; a boost 3000 cash; cancel closes the popup only.
		Run.Tap("StoreHome");
		Run.Tap("WeaponsButton");
		BuyOnWeaponScreen(1, "UpgradeGun");
		TapAndWait("OutOfCashCancel");
		Assert.False(Shown("OutOfCash"));
		Assert.True(Shown("WeaponScreen"));
		Run.Tap("WeaponsHome");
		Run.Tap("StoreButton");
		Run.Tap("UnlimitedAmmoBoost");
		TapAndWait("BoostYes");
		Assert.Equal("[b]YOU DON't Have \n Enough Cash![/b]", Text("OutOfCash/Message"));

		// None of the failed attempts spent anything or changed a gun or a boost.
		Assert.Equal(100, Data.getPlayerCash());
		Assert.Equal(90, Data.getPlayerGold());
		Assert.Equal(1, Gun(1).gunLevel);
		Assert.False(Data.isInfiniteBullets);
		Assert.Equal(PlayerDataController.GUN_STATE.LOCKED, Gun(2).gunState);
		Assert.Equal(PlayerDataController.GUN_STATE.LOCKED, Gun(9).gunState);
		Assert.Empty(Host.Errors);
	}

	// Job 5
	[Fact]
	public void TheEquippedSlotShowsTheGunAndATapSwapsInTheNextOwnedGunAndSavesIt()
	{
		// Gun 2 owned besides the equipped gun 1, so the slot has one other gun to swap in.
		string folder = Save(d => d.GunsList[1].gunState = PlayerDataController.GUN_STATE.UNLOCKED);
		Run.Tap("InventoryButton");
		Host.Wait(0.6f);
		Assert.Equal("[b]Scorpion Vz61[/b]", Text("EquippedGun/GunName"));
		Assert.Equal("[b]20/120[/b]", Text("EquippedGun/Bullets"));
		Assert.Equal("filled-star", Sprite("InventoryStar1"));
		Assert.Equal("empty-star", Sprite("InventoryStar2"));

		Run.Tap("InventoryWeapons");
		Run.Tap("GunTile2");
		// The equip popup still shows the equipped gun 1 until the slot is tapped.
		TapAndWait("EquipGun");
		Assert.Equal("[b]Scorpion Vz61[/b]", Text("EquippedSlot/GunName"));
		Run.Tap("EquippedSlot");
		Assert.Equal("[b]SMG V6[/b]", Text("EquippedSlot/GunName"));
		Assert.Equal("s_gun_2", Sprite("EquippedSlot/GunSprite"));
		Assert.True(TileShows(2, "Equipped"));
		Assert.True(TileShows(1, "Owned"));

		// Nothing called Save here: the swap itself wrote the save, and lastSelectedGun follows
		// the equipped gun.
		Run.Menus(folder);
		Assert.Equal(PlayerDataController.GUN_STATE.EQUIPED, Gun(2).gunState);
		Assert.Equal(PlayerDataController.GUN_STATE.UNLOCKED, Gun(1).gunState);
		Assert.Equal(2, Data.lastSelectedGun);
		// The daily popup opens again in this run and is closed before the inventory.
		Run.Tap("DailyClose");
		Run.Tap("InventoryButton");
		Assert.Equal("[b]SMG V6[/b]", Text("EquippedGun/GunName"));
		Assert.Equal("[b]30/150[/b]", Text("EquippedGun/Bullets"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheSlotWrapsRoundTheOwnedGunsAndEquipIsOnlyForAnOwnedGun()
	{
		// Owned guns are 1, 3 and 5; gun 1 is equipped.
		Save(d => { d.GunsList[2].gunState = PlayerDataController.GUN_STATE.UNLOCKED; d.GunsList[4].gunState = PlayerDataController.GUN_STATE.UNLOCKED; });
		Run.Tap("WeaponsButton");
		Run.Tap("GunTile3");
		TapAndWait("EquipGun");
		string[] seen = new string[4];
		for (int i = 0; i < 4; i++)
		{
			Run.Tap("EquippedSlot");
			seen[i] = Text("EquippedSlot/GunName");
		}
		// The slot steps through the owned guns by id, 3, 5, 1 and back to 3, skipping the locked
		// guns 2 and 4.
		Assert.Equal(new[] { "[b]AK 74[/b]", "[b]Colt M4[/b]", "[b]Scorpion Vz61[/b]", "[b]AK 74[/b]" }, seen);
		// Each swap leaves exactly one gun equipped.
		Assert.Single(Data.GunsList, g => g.gunState == PlayerDataController.GUN_STATE.EQUIPED);

		// Equip opens nothing for a locked gun or the equipped one.
		Open(Run.Menus());
		Run.Tap("WeaponsButton");
		Run.Tap("GunTile2");
		Run.Tap("EquipGun");
		Assert.False(Shown("ChangeEquippedGuns"));
		Run.Tap("GunTile1");
		// The wait gives a popup time to open, so its absence means none opened.
		TapAndWait("EquipGun");
		Assert.False(Shown("ChangeEquippedGuns"));
		Assert.Empty(Host.Errors);
	}

	// Job 6
	[Fact]
	public void TheInventorySellsABoostForCashAndSendsPacksToTheStore()
	{
		string folder = Run.Menus();
		Open(folder);
		Run.Tap("StoreButton");
		Assert.True(Shown("BoostPanel"));
		// The ammo boost costs 50 of the starting 100 cash.
		Run.Tap("AmmoBoost");
		Assert.Equal("50", Text("ConfirmBoost/Price"));
		Assert.Equal("Ammo", Text("ConfirmBoost/BoostName"));
		TapAndWait("BoostYes");
		Assert.Equal(50, Data.getPlayerCash());
		// The equipped gun gets its starting stock again.
		Assert.Equal(240, Gun(1).totalBullets);

		Run.Tap("GoldTab");
		Assert.True(Shown("GoldPanel"));
		Assert.False(Shown("BoostPanel"));
		Assert.Equal("+100", Text("GoldPack1/Count"));
		// The billing stand-in answers unpaid: nothing changes.
		Run.Tap("GoldPack1");
		// Billing.requests records each product id asked for; the last one is the pack just
		// tapped.
		Assert.Equal("com.brilaro.zombies.rivalry.100gold", Billing.requests.Last());
		Run.Tap("CashTab");
		Run.Tap("CashPack1");
		Assert.Equal("com.brilaro.zombies.rivalry.100000coins", Billing.requests.Last());
		// Gold and cash stay at 90 and 50 because no purchase went through.
		Assert.Equal(90, Data.getPlayerGold());
		Assert.Equal(50, Data.getPlayerCash());

		Run.Menus(folder);
		Assert.Equal(50, Data.getPlayerCash());
		Assert.Equal(240, Gun(1).totalBullets);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OwnedBoostsAreGreyedAndABoughtOneGreysAtOnceButAmmoCanBeBoughtAgain()
	{
		// setPlayerCash adds, so the run opens with 100 + 4900 = 5000 cash.
		string folder = Save(d => { d.isAutoAim = true; d.setPlayerCash(4900); });
		Run.Tap("StoreButton");
		// An owned boost's collider is off, so taps no longer reach it.
		Assert.False(Run.Find<BoxCollider>("AutoAimBoost").enabled);
		Assert.Equal("Boost_taken_bg", Sprite("AutoAimBoost/Selected"));
		Assert.True(Run.Find<BoxCollider>("NoReloadBoost").enabled);

		Run.Tap("NoReloadBoost");
		Assert.Equal("1500", Text("ConfirmBoost/Price"));
		TapAndWait("BoostYes");
		Assert.False(Run.Find<BoxCollider>("NoReloadBoost").enabled);
		Assert.Equal("Boost_taken_bg", Sprite("NoReloadBoost/Selected"));
		Run.Tap("AmmoBoost");
		TapAndWait("BoostYes");
		// Ammo stays tappable after a purchase, unlike the other boosts.
		Assert.True(Run.Find<BoxCollider>("AmmoBoost").enabled);

		Run.Menus(folder);
		Assert.True(Data.isNoReload);
		Assert.False(Data.isDoubleCash);
		// 5000 − 1500 for no reload − 50 for ammo = 3450.
		Assert.Equal(5000 - 1500 - 50, Data.getPlayerCash());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ItemsAddTheirCountForCashArmourRefillsForCashBelowFullAndUpgradesForGold()
	{
		// Cash starts at 100 + 1000 = 1100; the armour is at 10 of level 2's 40.
		string folder = Save(d => { d.PlayerSheildLevel = 2; d.PlayerSheildValue = 10; d.setPlayerCash(1000); });
		Run.Tap("InventoryButton");
		Run.Tap("ItemsButton");
		Run.Tap("GrenadeItem");
		Assert.Equal("+2", Text("ConfirmBuyItem/Count"));
		Assert.Equal("60", Text("ConfirmBuyItem/Price"));
		TapAndWait("ItemYes");
		Run.Tap("MedKitItem");
		TapAndWait("ItemYes");
		Assert.Equal(4, Data.getPlayerGernades());
		Assert.Equal(2, Data.getPlayerMedKits());
		// 1100 − 60 for grenades − 50 for the med kit = 990.
		Assert.Equal(990, Data.getPlayerCash());

		// Armour level 2 holds 40: at 10 the refill is offered, for cash, and fills it.
		Assert.Equal("[b]ARMOUR\nLV.2", Text("ArmourRefill/Level"));
		Assert.True(Run.Find<BoxCollider>("ArmourRefill").enabled);
		Run.Tap("ArmourRefill");
		Assert.Equal("cash_1", Sprite("ConfirmBuyShield/PriceIcon"));
		TapAndWait("ShieldYes");
		Assert.Equal(40f, Data.PlayerSheildValue);
		// The refill costs 50 cash: 990 − 50 = 940.
		Assert.Equal(940, Data.getPlayerCash());
		// At full armour the refill button is switched off.
		Assert.False(Run.Find<BoxCollider>("ArmourRefill").enabled);
		// Once the armour is down again, the refill can be bought again.
		Data.PlayerSheildValue = 20;
		Run.Tap("BoostTab");
		// Changing the value alone does not update the button; leaving the tab and coming back
		// redraws it.
		Run.Tap("ItemsTab");
		Assert.True(Run.Find<BoxCollider>("ArmourRefill").enabled);

		// The upgrade is paid in gold, raises the level and fills the armour for it.
		Run.Tap("ArmourUpgrade");
		Assert.Equal("confirm_gold", Sprite("ConfirmBuyShield/PriceIcon"));
		Assert.Equal("03", Sprite("ConfirmBuyShield/ArmourIcon"));
		TapAndWait("ShieldYes");
		// The upgrade costs 20 gold: 90 − 20 = 70.
		Assert.Equal(70, Data.getPlayerGold());
		Assert.Equal("[b]ARMOUR\nLV.3", Text("ArmourRefill/Level"));
		Assert.Equal("[b]ARMOUR\nLV.3", Text("ArmourUpgrade/Level"));

		Run.Menus(folder);
		Assert.Equal(3, Data.PlayerSheildLevel);
		// The upgrade also filled the armour to level 3's 60, and the save holds it without a call
		// to Save.
		Assert.Equal(60f, Data.PlayerSheildValue);
		Assert.Equal(940, Data.getPlayerCash());
		Assert.Equal(4, Data.getPlayerGernades());

		// Level 5 is the last upgrade.
		Save(d => { d.PlayerSheildLevel = 5; });
		Run.Tap("InventoryButton");
		Run.Tap("ItemsButton");
		// At level 5 the upgrade button is switched off.
		Assert.False(Run.Find<BoxCollider>("ArmourUpgrade").enabled);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheMainScreensGunShopAndBankButtonsOpenTheirStateScreens()
	{
		Open(Run.Menus());
		Run.Tap("GunShop");
		// The button goes through GameManager's state, which builds the gun shop screen as a
		// cloned prefab.
		Assert.Equal(GameManager.GameState.WEAPONSCREEN, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
		Assert.True(Shown("GunShopScreen(Clone)"));
		// Reaching the gun shop from the main screen leaves transitionFromBuyGun false.
		Assert.False(UserPrefs.transitionFromBuyGun);
		Run.Tap("GunShopBack");
		Assert.True(Shown("MainScreen"));
		Run.Tap("Bank");
		Assert.Equal(GameManager.GameState.BANKSCREEN, SingeltonBase<GameManager>.Instance.GetCurrentGameState());
		Assert.True(Shown("BankScreen(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AfterBackOnTheGunShopsBuyPopupTheNextGunOpensItAgain()
	{
		Open(Run.Menus());
		Run.Tap("GunShop");
		Run.Tap("Weapons/2");
		Host.PressKey(KeyCode.Escape);
		// The back key is read on the next frame.
		Host.Frame();
		Assert.False(Shown("BuyWeaponScreen(Clone)"));
		Run.Tap("Weapons/3");
		// After back the buy popup is no longer held as open, so the next gun's tap builds a new
		// one.
		Assert.True(Shown("BuyWeaponScreen(Clone)"));
		Assert.Empty(Host.Errors);
	}
}
