// Jobs 7-12 on the main menu (view NewMenus/ZMainMenu): daily reward, settings, rank up, free gold, links and social,
// purchases. The services are the stand-ins: ads finish unless a test says otherwise, billing answers unpaid unless a
// test calls Billing.SucceedNextPurchase.
using System;
using System.Linq;
using GooglePlayGames;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using Xunit;

/// <summary>
/// Besides the menus, the tests read the records kept by the services: the ads shown, the billing
/// requests, the URLs opened and the Play Games lists. This shows what the menus asked of each
/// service.
/// </summary>
public class RewardsAndLinksTests
{
	static PlayerData Data { get { return SingeltonBase<PlayerDataController>.Instance.playerData; } }
	static string Text(string name) { return Run.Find<UILabel>(name).text; }
	static string Sprite(string name) { return Run.Find<UISprite>(name).spriteName; }
	static bool Shown(string name) { return Host.Find(name) != null; }
	/// <summary>Whether the tick, glow or overlay of a day of the daily bonus is on.</summary>
	static bool DayShows(string day, string part) { return Host.Find(day).transform.Find(part).gameObject.activeSelf; }

	/// <summary>A new run of the menus whose save says the daily reward of that day was claimed that many hours ago.</summary>
	static string MenusWithDailyClaim(string folder, int day, double hoursAgo)
	{
		// The daily reward keys are written after the start and before the menus scene loads, so
		// the menus read them at launch. A null folder gives a fresh save.
		folder = Run.Start(folder);
		CryptoPlayerPrefs.SetInt("dailyRewardLastDay", day);
		// The time is stored as a DateTime.ToBinary string, set hoursAgo hours before now.
		CryptoPlayerPrefs.SetString("dailyRewardLastTime", DateTime.Now.AddHours(-hoursAgo).ToBinary().ToString());
		CryptoPlayerPrefs.Save();
		Host.LoadScene("MenusScene");
		Host.Frames(2);
		return folder;
	}

	/// <summary>A save past the tutorial (back works on the main menu) with today's daily reward claimed.</summary>
	static string SaveWithTutorialDone()
	{
		// Day 1 was claimed an hour ago, so no reward is due and the daily popup does not cover
		// the menu.
		string folder = MenusWithDailyClaim(null, 1, 1);
		Data.tutorialState = (int)TutorialController.TutorialState.DONE;
		SingeltonBase<PlayerDataController>.Instance.Save();
		return folder;
	}

	[Fact]
	public void ADueDayShowsTheBonusAndItsClaimGrantsTheDoubleGiftAndSaves()
	{
		// Day 3 was claimed 25 hours ago, so day 4 is due. The earlier days carry ticks, day 4
		// glows and the later days are overlaid.
		string folder = MenusWithDailyClaim(null, 3, 25);
		Assert.True(Shown("DailyBonus"));
		Assert.True(DayShows("Day1", "Tick") && DayShows("Day3", "Tick"));
		Assert.True(DayShows("Day4", "Glow"));
		Assert.False(DayShows("Day4", "Tick"));
		Assert.True(DayShows("Day5", "Overlay"));

		// Day 4 gives 200 cash and 20 gold.
		Run.Tap("ClaimButton");
		Assert.True(Shown("DoubleBonus"));
		Assert.Equal("cash-03", Sprite("DoubleBonus/Item1"));
		Assert.Equal("Gold-03", Sprite("DoubleBonus/Item2"));
		Assert.True(DayShows("Day4", "Tick"));
		Assert.False(Shown("ClaimButton"));
		// 100 + 200 = 300 cash and 90 + 20 = 110 gold, already saved before the popup is
		// dismissed.
		Assert.Equal(300, Data.getPlayerCash());
		Assert.Equal(110, Data.getPlayerGold());
		Run.Tap("DoubleBonusOk");
		Assert.False(Shown("DailyBonus"));

		Run.Menus(folder);
		Assert.False(Shown("DailyBonus"));
		Assert.Equal("300", Text("CashLabel"));
		Assert.Equal("110", Text("GoldLabel"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheNextDayIsDueADayAfterTheClaimAndClaimedDaysAreRemembered()
	{
		string folder = Run.Menus();
		Run.Tap("ClaimButton");
		Host.Wait(1.5f);
		Assert.False(Shown("DailyBonus"));

		// At 23.9 hours the next day is not yet due. At 24.1 hours it is.
		MenusWithDailyClaim(folder, 1, 23.9);
		Assert.False(Shown("DailyBonus"));

		MenusWithDailyClaim(folder, 1, 24.1);
		Assert.True(Shown("DailyBonus"));
		Assert.True(DayShows("Day1", "Tick"));
		Assert.True(DayShows("Day2", "Glow"));
		Run.Tap("ClaimButton");
		// Day 2 gives 10 gold: 90 + 10 = 100. The claimed day is stored as 2.
		Assert.Equal(100, Data.getPlayerGold());
		Assert.Equal(2, CryptoPlayerPrefs.GetInt("dailyRewardLastDay"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void GrenadeAutoAimAndTheSurpriseGunAreGrantedAndAfterTheLastDayDayOneComesAgain()
	{
		string folder = MenusWithDailyClaim(null, 2, 25);
		int grenades = Data.getPlayerGernades();
		Run.Tap("ClaimButton");
		// Day 3 gives one grenade.
		Assert.Equal(grenades + 1, Data.getPlayerGernades());

		MenusWithDailyClaim(folder, 4, 25);
		Assert.False(Data.isAutoAim);
		Run.Tap("ClaimButton");
		// Day 5 turns on auto aim.
		Assert.True(Data.isAutoAim);

		// Day 7's surprise is gun 5.
		MenusWithDailyClaim(folder, 6, 25);
		// Gun 5 sits at index 4 of GunsList and is locked until the day 7 claim.
		Assert.Equal(PlayerDataController.GUN_STATE.LOCKED, Data.GunsList[4].gunState);
		Run.Tap("ClaimButton");
		Assert.True(Shown("SurpriseBox"));
		Run.Tap("SurpriseOk");
		Assert.False(Shown("DailyBonus"));

		MenusWithDailyClaim(folder, 7, 25);
		Assert.Equal(PlayerDataController.GUN_STATE.UNLOCKED, Data.GunsList[4].gunState);
		// After day 7 has been claimed, the cycle starts again: day 1 glows and no day carries a
		// tick.
		Assert.True(DayShows("Day1", "Glow"));
		Assert.False(DayShows("Day1", "Tick") || DayShows("Day7", "Tick"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SoundMusicAndFireTogglesOfTheMainMenuAreSavedAndTakeEffect()
	{
		string folder = SaveWithTutorialDone();
		Run.Menus(folder);
		Run.Tap("SettingsButton");
		Assert.True(Shown("SettingsPopup"));
		Run.Tap("SoundOff");
		Run.Tap("MusicOff");
		Run.Tap("FireOn");
		SoundManager sound = SingeltonBase<SoundManager>.Instance;
		// Sound off pauses the AudioListener and mutes the effects source. Music off mutes the
		// SoundManager's own AudioSource.
		Assert.True(AudioListener.pause);
		Assert.True(sound.gamePlayEffectsSource.mute);
		Assert.True(sound.GetComponent<AudioSource>().mute);
		Assert.True(Data.autoFire);
		Assert.Equal("auto-selected", Sprite("FireOn"));
		Run.Tap("SettingsClose");

		// The reload checks that both toggles and auto fire were saved. It also checks that the
		// buttons show their selected sprites.
		Run.Menus(folder);
		Assert.False(UserPrefs.isSoundEnabled);
		Assert.True(SingeltonBase<SoundManager>.Instance.GetComponent<AudioSource>().mute);
		Assert.True(Data.autoFire);
		Run.Tap("SettingsButton");
		Assert.Equal("off-selected", Sprite("SoundOff"));
		Assert.Equal("off-selected", Sprite("MusicOff"));
		Assert.Equal("manual-up", Sprite("FireOff"));
		Run.Tap("MusicOn");
		Run.Tap("FireOff");
		Assert.False(SingeltonBase<SoundManager>.Instance.GetComponent<AudioSource>().mute);

		Run.Menus(folder);
		Assert.True(UserPrefs.isMusicEnabled);
		Assert.False(Data.autoFire);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AMissionsExperienceRanksUpAndThePopupsRewardsAreGrantedWhenItCloses()
	{
		string folder = SaveWithTutorialDone();
		Data.lastCompletedLevel = 4;
		// 100 experience plus what this mission earns is enough to reach rank 2.
		Data.setPlayerExperiencePoints(100);
		SingeltonBase<PlayerDataController>.Instance.Save();

		Run.Menus(folder);
		Run.Tap("MediumMission");
		Run.Tap("PlayMission");
		Host.Frames(2);
		Host.Wait(1.1f);
		Run.Tap("TapArea");
		// CompleteMission ends the mission at once, so the experience comes from the mission
		// alone.
		GameObject.Find("MissionManager").GetComponent<MissionManager>().CompleteMission();
		Host.Wait(2);
		Run.Tap("Continue");
		Host.Frames(4);

		// Rank 2: 1000 cash, 10 gold and 30 bullets for the first gun.
		Assert.Equal(2, Data.getPlayerRank());
		Assert.True(Shown("RankUp"));
		Assert.Equal("1000", Text("RankCash"));
		Assert.Equal("10", Text("RankGold"));
		Assert.Equal("30", Text("RankBullets"));
		Host.Wait(0.5f);
		Assert.Equal("2", Text("RankNumber"));
		// The totals are taken while the popup is open. They show that the rewards are added only
		// when it closes.
		long cash = Data.getPlayerCash(), gold = Data.getPlayerGold();
		int bullets = Data.GunsList[0].totalBullets;

		Run.Tap("RankUpOk");
		Host.Wait(0.6f);
		Assert.False(Shown("RankUp"));
		Assert.Equal(cash + 1000, Data.getPlayerCash());
		Assert.Equal(gold + 10, Data.getPlayerGold());
		Assert.Equal(bullets + 30, Data.GunsList[0].totalBullets);
		Host.Wait(2.5f);
		// The cash label catches up with the granted cash about 2.5 seconds after the close.
		Assert.Equal((cash + 1000).ToString(), Text("CashLabel"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RankUpRewardsAreGrantedOnceAndKept()
	{
		string folder = SaveWithTutorialDone();
		Data.incrementRank();
		SingeltonBase<PlayerDataController>.Instance.Save();
		Run.Start(folder);
		Host.LoadScene("MenusScene");
		// The flag is set after the scene load and before its frames, so the menu shows the rank
		// up popup on launch.
		SingeltonBase<PlayerRankController>.Instance.isRankUp = true;
		Host.Frames(2);
		Assert.True(Shown("RankUp"));

		// Closed by the back key; then the menu is left for a mission briefing and back.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Host.Wait(0.6f);
		Assert.False(Shown("RankUp"));
		// Closing the popup with the back key grants the rewards: 100 + 1000 cash and 90 + 10
		// gold.
		Assert.Equal(1100, Data.getPlayerCash());
		Assert.Equal(100, Data.getPlayerGold());
		Run.Tap("EasyMission");
		Run.Tap("MissionsHome");
		Host.Wait(1);
		// Leaving for a briefing and coming back does not grant the rewards again, and neither
		// does the reload below.
		Assert.Equal(1100, Data.getPlayerCash());

		Run.Menus(folder);
		Assert.False(Shown("RankUp"));
		Assert.Equal(1100, Data.getPlayerCash());
		Assert.Equal(100, Data.getPlayerGold());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AFinishedFreeGoldVideoShowsTheRewardAndAddsTheGold()
	{
		string folder = SaveWithTutorialDone();
		Run.Menus(folder);
		Run.Tap("FreeGold");
		Assert.Equal("rewardedVideoZone", Advertisement.shown.Last());
		Assert.True(Shown("VideoReward"));
		Assert.Equal("10", Text("RewardedGold"));
		// The ad's time is stored as a DateTime.ToBinary string. Here it must be less than a
		// minute old.
		Assert.True((DateTime.Now - DateTime.FromBinary(Convert.ToInt64(UserPrefs.adLastTime))).TotalMinutes < 1);

		Run.Tap("VideoRewardOk");
		Assert.Equal("+10", Text("FloatingGold"));
		Host.Wait(2.5f);
		Assert.False(Shown("VideoReward"));
		// 90 + 10 = 100, on the label once the floating text is gone.
		Assert.Equal("100", Text("GoldLabel"));

		Run.Menus(folder);
		Assert.Equal("100", Text("GoldLabel"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AFailedVideoShowsTheNoRewardPopupAndASkippedOneNothing()
	{
		Run.Menus(SaveWithTutorialDone());
		// The result applies to the next ad shown.
		Advertisement.nextResult = ShowResult.Failed;
		Run.Tap("FreeGold");
		Assert.True(Shown("NoVideoReward"));
		Assert.False(Shown("VideoReward"));
		Run.Tap("NoVideoRewardOk");
		Host.Wait(0.6f);
		Assert.False(Shown("NoVideoReward"));

		Advertisement.nextResult = ShowResult.Skipped;
		Run.Tap("FreeGold");
		Assert.False(Shown("NoVideoReward") || Shown("VideoReward"));
		// The next ad is no longer counted as rewarded.
		Assert.False(UnityAdsHelper.isRewardedAd);
		// Neither the failed ad nor the skipped one adds gold, so it stays at 90.
		Assert.Equal(90, Data.getPlayerGold());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LinksOpenTheirPagesAndTheLeaderboardAndTwitterShareGoThroughTheirServices()
	{
		Run.Menus(SaveWithTutorialDone());
		// The first tap signs in and then shows the board with the experience as the score.
		Data.setPlayerExperiencePoints(420);
		Run.Tap("Leaderboard");
		Assert.True(Social.localUser.authenticated);
		// The score sent to the leaderboard is the experience set just before the tap.
		Assert.Equal(420, PlayGamesPlatform.Instance.scores.Last().value);
		Assert.Equal(new[] { "YOUR_LEADERBOARD_ID" }, PlayGamesPlatform.Instance.leaderboardsShown);
		Run.Tap("Leaderboard");
		Assert.Equal(2, PlayGamesPlatform.Instance.leaderboardsShown.Count);

		Run.Tap("Facebook");
		Run.Tap("Twitter");
		Run.Tap("MoreGames");
		// The whole list of opened URLs must equal these three, in tap order.
		Assert.Equal(new[] { "http://www.facebook.com/100000000000000", "http://www.twitter.com/Brilaro", "market://search?q=brilaro" }, Application.OpenedURLs);
		// The social achievements' flags.
		Assert.True(UserPrefs.isFbFan);
		Assert.True(UserPrefs.isTwitterAnnouncer);

		// Share logs in to Twitter first; the next tap opens the tweet popup.
		Run.Tap("btnShare");
		// The first share tap only logs in, so the tweet popup is not yet shown.
		Assert.True(SocialManager.twitterLoggedIn);
		Assert.False(Shown("TweetPopup(Clone)"));
		Run.Tap("btnShare");
		Run.Tap("btnPostTweet");
		Host.Frame();
		// Posting sends the fixed share text and closes the popup.
		Assert.Equal("Come and fight the zombies with me!", SocialManager.tweets.Last());
		Assert.False(Shown("TweetPopup(Clone)"));
		Assert.Contains(Analytics.events, e => e.text == "MainMenu:Leaderboard");
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FacebookAndTwitterReportTheirAchievementsToPlayGames()
	{
		Run.Menus(SaveWithTutorialDone());
		Run.Tap("Facebook");
		// Single requires the Facebook tap to report exactly one achievement, at 100.
		Assert.Equal(new SocialReport("YOUR_FB_FAN_ACHIEVEMENT_ID", 100), PlayGamesPlatform.Instance.achievements.Single());
		Run.Tap("Twitter");
		Assert.Equal(new SocialReport("YOUR_TWITTER_ANNOUNCER_ACHIEVEMENT_ID", 100), PlayGamesPlatform.Instance.achievements.Last());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnUnpaidPackChangesNothingAndAPaidOneAddsItsGoldTurnsAdsOffAndShowsThePurchase()
	{
		string folder = SaveWithTutorialDone();
		Run.Menus(folder);
		Run.Tap("AddGold");
		Assert.True(Shown("GoldPanel"));
		Run.Tap("GoldPack1");
		// The pack tap sends this product id to billing. The unpaid answer changes neither the
		// gold nor the ads flag.
		Assert.Equal("com.brilaro.zombies.rivalry.100gold", Billing.requests.Last());
		Assert.False(Shown("PurchaseSuccessful"));
		Assert.Equal(90, Data.getPlayerGold());
		Assert.False(UserPrefs.isIgnoreAds);

		Billing.SucceedNextPurchase();
		Run.Tap("GoldPack1");
		Assert.True(Shown("PurchaseSuccessful"));
		Assert.Equal("+100", Text("FloatingGold"));
		// A paid pack adds its gold, 90 + 100 = 190, and turns ads off.
		Assert.Equal(190, Data.getPlayerGold());
		Assert.True(UserPrefs.isIgnoreAds);
		Run.Tap("PurchaseOk");
		Host.Wait(2.5f);
		Assert.Equal("190", Text("GoldLabel"));

		// No interstitial on the launch's state change once ads are off.
		int ads = Advertisement.shown.Count;
		Run.Menus(folder);
		// The relaunch shows no new ad once ads are off.
		Assert.Equal(ads, Advertisement.shown.Count);
		Assert.Equal("190", Text("GoldLabel"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RestoreAsksTheStoreAndWithNothingBoughtChangesNothing()
	{
		Run.Menus(SaveWithTutorialDone());
		// The bank screen is reached by changing the game state directly. The frame after that
		// puts it on screen.
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.BANKSCREEN);
		Host.Frame();
		int asked = Billing.restoreRequests;
		Run.Tap("BankRestore");
		Assert.Equal(asked + 1, Billing.restoreRequests);
		// With nothing bought, the restore leaves the starting 100 cash, 90 gold and ads flag as
		// they were.
		Assert.Equal(100, Data.getPlayerCash());
		Assert.Equal(90, Data.getPlayerGold());
		Assert.False(UserPrefs.isIgnoreAds);
		Assert.Empty(Host.Errors);
	}
}
