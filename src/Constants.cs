public static class Constants {

	// Gold paid for a revive (MissionEndMenuManager); 30 is the cost PlayerData's setPlayerGold note
	// takes away, a third of a new player's 90 gold.
	public static int goldToRevive = 30;

	// Gold granted after a rewarded video (MainMManager.HideVideoRewardMenu); a tenth of the
	// smallest gold pack, 100 (GameManager.PurchaseProductResult).
	public static int rewardedGoldAmount = 10;

	// Cash shown on the rewarded video screen (RewardedVideoManager); about a third of a mission's
	// 3000 to 5000 cash reward (MissionManager).
	public static int rewardedCashAmount = 1000;

	// Set by MissionManager.LoadMission from the spawn point's y rotation.
	public static float startingAngle = 0f;

	// ModeController turns it off for indoor levels, so the other levels keep true.
	public static bool IS_360_ROTATION_CASE = true;
}
