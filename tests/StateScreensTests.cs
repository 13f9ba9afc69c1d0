// Jobs 21-24: the screens MenuManager.SwitchMenu opens for GameManager states. The main menu's view reaches none of
// them by a tap, so each test enters its first screen with GameManager.ChangeState, as a button of the game does.
using System.Linq;
using UnityEngine;
using Xunit;

public class StateScreensTests
{
	/// <summary>
	/// Read through the singleton on each use, so it follows the current run.
	/// </summary>
	static GameManager Game { get { return SingeltonBase<GameManager>.Instance; } }
	static GameManager.GameState State { get { return Game.GetCurrentGameState(); } }

	/// <summary>
	/// MenuManager.SwitchMenu builds the state's screen in the frame after the change.
	/// </summary>
	static void Open(GameManager.GameState state)
	{
		Game.ChangeState(state);
		Host.Frame();
	}

	/// <summary>
	/// The back key is read on the next frame.
	/// </summary>
	static void Back()
	{
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
	}

	[Fact]
	public void EpisodesOpenAnUnlockedOneAndOfferUnlockAllForALockedOne()
	{
		Run.Menus();
		// Six levels played unlock episode 2; episode 3 shows the count and stays locked.
		UserPrefs.totalLevelsPlayed = 6;
		Open(GameManager.GameState.ENVIRONEMNTS);
		Assert.False(Host.Find("Env2").transform.Find("lock").gameObject.activeSelf);
		Assert.Equal("6", Run.Find<UILabel>("Env3/Count").text);

		// A locked episode opens the unlock-all popup; its OK returns to the episodes and destroys
		// the popup.
		Run.Tap("Env3");
		Assert.Equal(GameManager.GameState.UNLOCK_ALL_EPISODES, State);
		Run.Tap("UnlockEpisodesOK");
		Assert.Equal(GameManager.GameState.ENVIRONEMNTS, State);
		Assert.Null(Host.Find("UnlockEpisodes(Clone)"));

		// The billing stand-in answers unpaid: the episodes stay locked.
		Run.Tap("UnlockAllEpisodes");
		// No purchase completes, so the lock stays.
		Assert.Equal("com.brilaro.zombies.rivalry.100000coins", Billing.requests.Last());
		Assert.True(Host.Find("Env3").transform.Find("lock").gameObject.activeSelf);

		Run.Tap("Env2");
		// Env2 sets the environment number to 1, and the extra frame swaps the episodes screen for
		// the levels screen.
		Host.Frame();
		Assert.Equal(GameManager.GameState.MISSIONSSCREEN, State);
		Assert.Equal(1, UserPrefs.currentEnvironmentNo);
		Assert.NotNull(Host.Find("LevelsScreen(Clone)"));
		Assert.Null(Host.Find("EnvironmentsScreen(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MissionListSendsALockedMissionToTheUnlockScreenAndBuysTheRecommendedWeapon()
	{
		Run.Menus();
		Open(GameManager.GameState.MISSIONSSCREEN);
		// Only mission 1 is unlocked at the start.
		Assert.False(Run.Find<UISprite>("lock1").enabled);
		Assert.True(Run.Find<UISprite>("lock2").enabled);

		Run.Tap("Mission2/2");
		// Playing a selected locked mission opens the unlock screen instead.
		Run.Tap("MissionsPlay");
		Assert.Equal(GameManager.GameState.UNLOCKMISSION, State);
		Run.Tap("UnlockMissionOK");
		Assert.Equal(GameManager.GameState.MISSIONSSCREEN, State);
		Assert.Null(Host.Find("UnlockMissionScreen(Clone)"));

		// Mission 4 recommends weapon 2 (400).
		Run.Tap("Mission4/4");
		Assert.Equal("400", Run.Find<UILabel>("Price4").text);
		Run.Tap("BuyItem4");
		Assert.Equal(GameManager.GameState.BUYWEAPON, State);
		// Errors are checked before the buy, because the tap below starts loading a level.
		Assert.Empty(Host.Errors);
		Host.Tap(Host.Find("BuyWeaponOK"));
		Assert.Equal(GameManager.GameState.LOADING, State);
		// The starting cash less the weapon's 400: 15000 − 400 = 14600.
		Assert.Equal(14600, UserPrefs.totalCash);
		Assert.True(StoreMenuStatus.IsWeaponUnlocked(2));
		// The bought weapon goes into the first selected slot.
		Assert.Equal(2, UserPrefs.selectedWeapons[0]);
	}

	[Fact]
	public void StoreBuysAWeaponWithEnoughCashAndOffersCashWithTooLittle()
	{
		Run.Menus();
		int cash = UserPrefs.totalCash;
		UserPrefs.totalCash = 100;
		Open(GameManager.GameState.STORE);
		Run.Tap("Weapons/3");
		Assert.Equal(GameManager.GameState.BUYWEAPON, State);
		Run.Tap("BuyWeaponOK");
		// With 100 cash the buy opens the out-of-cash screen, whose state is UNLOCKALLWEAPONS, and
		// nothing is paid.
		Assert.Equal(GameManager.GameState.UNLOCKALLWEAPONS, State);
		Assert.False(StoreMenuStatus.IsWeaponUnlocked(3));
		Assert.Equal(100, UserPrefs.totalCash);
		Run.Tap("OutOfCashCancel");
		Assert.Equal(GameManager.GameState.STORE, State);
		Assert.Null(Host.Find("OutOfCashScreen_gun(Clone)"));

		Run.Tap("StoreAddCash");
		Assert.Equal(GameManager.GameState.BANKSCREEN, State);
		// Going to the bank destroys the store screen rather than leaving it underneath.
		Assert.Null(Host.Find("StoreMenu(Clone)"));
		Assert.Equal("+100,000", Run.Find<UILabel>("CashPack1/Count").text);
		Run.Tap("CashPack1");
		Assert.Equal("com.brilaro.zombies.rivalry.100000coins", Billing.requests.Last());
		Run.Tap("BankHome");
		// BankHome returns to the main menu, not to the store.
		Assert.Equal(GameManager.GameState.MAINMENU, State);

		// With enough cash the buy is paid and the weapon unlocked; the game then goes on to LOADING and the briefing.
		UserPrefs.totalCash = cash;
		Open(GameManager.GameState.STORE);
		Run.Tap("Weapons/2");
		Run.Tap("BuyWeaponOK");
		// Two seconds let the game pass from LOADING to MISSIONSTART.
		Host.Wait(2);
		Assert.Equal(GameManager.GameState.MISSIONSTART, State);
		Assert.Equal(14600, UserPrefs.totalCash);
		Assert.True(StoreMenuStatus.IsWeaponUnlocked(2));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PopupsReturnToTheScreenUnderneathByTheirButtonOrTheBackKey()
	{
		Run.Menus();
		Open(GameManager.GameState.MISSIONSSCREEN);

		// The level-up popup opens over the mission list, and back returns to that list.
		Open(GameManager.GameState.LEVELUP);
		Back();
		Assert.Equal(GameManager.GameState.MISSIONSSCREEN, State);
		Assert.Null(Host.Find("LevelUpScreen(Clone)"));

		// The game-complete popup registers, so the back key (which it ignores) finds it.
		Open(GameManager.GameState.GAMECOMPLETE);
		Back();
		Assert.Equal(GameManager.GameState.GAMECOMPLETE, State);
		Run.Tap("GameCompleteOK");
		Assert.Equal(GameManager.GameState.MISSIONSSCREEN, State);
		Assert.Null(Host.Find("GameCompletePopup(Clone)"));

		Open(GameManager.GameState.REWARDEDVIDEO);
		// The popup shows Constants.rewardedCashAmount as its amount.
		Assert.Equal(Constants.rewardedCashAmount.ToString(), Run.Find<UILabel>("RewardPopup(Clone)/Amount").text);
		Run.Tap("RewardClose");
		Assert.Equal(GameManager.GameState.MISSIONSSCREEN, State);
		Assert.Null(Host.Find("RewardPopup(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RateUsStarsFillThenOpenTheStorePage()
	{
		Run.Menus();
		// Rated over a paused game, the menus load with time running again.
		Time.timeScale = 0;
		Open(GameManager.GameState.RATEUS);
		Run.Tap("RateYes");
		// Stars up to the tapped one fill, and those after it stay empty.
		Run.Tap("Stars/3");
		Assert.Equal("filled-star", Run.Find<UISprite>("Stars/1").spriteName);
		Assert.Equal("empty-star", Run.Find<UISprite>("Stars/4").spriteName);
		// The store page opens only after some frames, and exactly once.
		Host.Frames(15);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.brilaro.zombies.rivalry", Application.OpenedURLs.Single());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void WithoutEnergyOrSkullsTheOutOfScreensOpenAndLeadBackOrToTheBank()
	{
		Run.Menus();
		Open(GameManager.GameState.MISSIONSSCREEN);
		// With no energy, play opens the refill screen; the extra frame builds it.
		UserPrefs.userEnergy = 0;
		Run.Tap("MissionsPlay");
		Assert.Equal(GameManager.GameState.REFILLENERGY, State);
		Host.Frame();
		Run.Tap("RefillEnergyCancel");
		Assert.Equal(GameManager.GameState.MISSIONSSCREEN, State);
		Assert.Null(Host.Find("RefillEnergyScreen(Clone)"));

		// Taking a skull fails here and opens the out-of-skulls screen on the next frame.
		Assert.False(Game.SubtarctSkulls(1));
		Host.Frame();
		Run.Tap("OutOfSkullsGet");
		Assert.Equal(GameManager.GameState.BANKSCREEN, State);
		Assert.Null(Host.Find("OutOfSkullsScreen(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void APackageIsBoughtForItsPriceOrOpensTheSmallestCashBox()
	{
		Run.Menus();
		Package package = Game.currentPackage;
		// One short of the price, the buy opens the cash screen, built with only its smallest box.
		UserPrefs.totalCash = package.price - 1;
		Open(GameManager.GameState.BUYPACKAGE);
		Assert.Equal(package.price.ToString(), Run.Find<UILabel>("BuyPackageScreen(Clone)/Price").text);
		Run.Tap("BuyPackageOK");
		Host.Frame();
		Assert.Equal(GameManager.GameState.BUYCASH, State);
		Assert.Equal("100000 Cash", Run.Find<UILabel>("Cash1/Amount").text);
		Assert.Null(Host.Find("Cash2"));

		UserPrefs.totalCash = package.price;
		Open(GameManager.GameState.BUYPACKAGE);
		Run.Tap("BuyPackageOK");
		// The exact price leaves 0 cash, and each part of the package goes into UserPrefs.
		Assert.Equal(0, UserPrefs.totalCash);
		Assert.Equal(package.medicalKit.PackCount, UserPrefs.totalHealthKits);
		Assert.Equal(package.shield.ShieldID, UserPrefs.currentShieldType);
		Assert.Equal(package.gun.WeaponID, UserPrefs.selectedWeapons[0]);
		Assert.True(StoreMenuStatus.IsWeaponUnlocked(package.gun.WeaponID));

		// Each package draws from all of its candidates: guns 3 and 4 for the first, 3 to 5 for the second.
		var first = new System.Collections.Generic.HashSet<int>();
		var second = new System.Collections.Generic.HashSet<int>();
		// Sixty new selections must between them reach every candidate gun of each package.
		for (int i = 0; i < 60; i++)
		{
			Game.selectionOfPackages();
			first.Add(Game.Packages[0].gun.WeaponID);
			second.Add(Game.Packages[1].gun.WeaponID);
		}
		Assert.Equal(new[] { 3, 4 }, first.OrderBy(id => id));
		Assert.Equal(new[] { 3, 4, 5 }, second.OrderBy(id => id));
	}
}
