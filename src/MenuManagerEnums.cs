/// <summary>
/// Keys under which menu screens register with MenuManager, such as GunShopMenuManager and
/// HudMenuManager, each under its own name.
/// </summary>
public class MenuManagerEnums {

	public enum MenuManager
	{
		MainMenuManager,
		MissionsMenuManager,
		MissionFailMenuManager,
		SettingsMenuManager,
		RewardedVideoManager,
		ReviveMenuManager,
		RateUsMenuManager,
		QueryInventroyMenuManager,
		PauseMenuManager,
		OutOfCashMenuManager,
		MissionStartMenuManager,
		MissionCompleteMenuManager,
		GameCompleteMenuManager,
		EpisodeUnlockMenuManager,
		EnvironmentsMenuManager,
		BuyWeaponMenuManager,
		BuyPackageMenuManager,
		StoreMenuManager,
		GunShopMenuManager,
		HudMenuManager
	}
}
