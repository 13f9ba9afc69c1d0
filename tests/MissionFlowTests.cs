// Jobs 13, 16, 17 and 18: a mission played from the briefing on the stand-in level (start/Scenes/Level.json): loading
// and the mission start, the mission end menu after success, death and revive, pause.
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The helpers below build a save, reach a level and drive play through taps, frames and waits. The
/// tests then check the game state, the labels and the saved data. Many of them reload the menus
/// from the same folder to see what was kept.
/// </summary>
public class MissionFlowTests
{
	/// <summary>
	/// The state is read from the GameManager singleton on each call. Loops and asserts therefore
	/// see any change that the frames in between made.
	/// </summary>
	static GameManager.GameState State { get { return SingeltonBase<GameManager>.Instance.GetCurrentGameState(); } }
	static PlayerData Data { get { return SingeltonBase<PlayerDataController>.Instance.playerData; } }
	static string Text(string name) { return Run.Find<UILabel>(name).text; }
	static bool Shown(string name) { return Host.Find(name) != null; }

	/// <summary>A save past the tutorial whose next mission is the one given; autoFire as the settings toggle sets it.</summary>
	static string Save(int mission, bool autoFire = false)
	{
		// With no folder, Run.Menus starts on a fresh save and returns its folder. The changes
		// below are written to that save by Save, so a later Run.Menus(folder) reads them back.
		string folder = Run.Menus();
		Data.tutorialState = (int)TutorialController.TutorialState.DONE;
		// lastCompletedLevel is the mission offered next. Save(4) shows "Mission 4" on the menu,
		// and completing that mission makes the value 5.
		Data.lastCompletedLevel = mission;
		Data.autoFire = autoFire;
		SingeltonBase<PlayerDataController>.Instance.Save();
		return folder;
	}

	/// <summary>From the main menu: the mission button opens the briefing, its play button loads the level.</summary>
	static void Play(string folder, string missionButton)
	{
		// The menus are reloaded from the folder first, so the briefing and the level read the
		// save just written.
		Run.Menus(folder);
		Run.Tap(missionButton);
		Run.Tap("PlayMission");
		Host.Frames(2);
	}

	/// <summary>The briefing takes a tap once its prompt shows, a second after it opened.</summary>
	static void StartPlay()
	{
		// 1.1 seconds is just past the second after which the prompt shows. The first test checks
		// that a tap before that point leaves the state at MISSIONSTART.
		Host.Wait(1.1f);
		Run.Tap("TapArea");
	}

	/// <summary>
	/// Looks at the head of each living zombie in turn, as the start's aim command does, and lets auto fire shoot until
	/// the last kill ends the mission.
	/// </summary>
	static void KillAll()
	{
		// The loop stops after 900 frames even if the mission never completes. At the 30 frames a
		// second that WaitFor assumes, that is 30 seconds. The zombies are only killed if the save
		// has auto fire on, as Save(4, true) sets it.
		for (int i = 0; i < 900 && State != GameManager.GameState.LEVELCOMPLETE; i++)
		{
			// Only the first living zombie found is aimed at in each frame, because of the break.
			// The others are taken in later frames, once that one is dead. If a zombie has several
			// colliders tagged Head, the camera ends up on the last of them.
			foreach (EnemyController enemy in Object.FindObjectsOfType<EnemyController>())
			{
				if (enemy.isDead) continue;
				foreach (Collider c in enemy.GetComponentsInChildren<Collider>())
					if (c.CompareTag("Head")) Camera.main.transform.LookAt(c.bounds.center);
				break;
			}
			Host.Frame();
		}
	}

	static void WaitFor(GameManager.GameState state, float seconds)
	{
		// Frames are counted at 30 a second, so 60 seconds allows 1800 frames. If the state never
		// comes, the assert after the loop fails the test.
		for (int i = 0; i < seconds * 30 && State != state; i++) Host.Frame();
		Assert.Equal(state, State);
	}

	/// <summary>A lethal blow, as a zombie's attack reaches the player's damage handler.</summary>
	static void Blow()
	{
		// 500 is far above the 100 health that the revive test finds restored, so one blow is
		// enough.
		GameObject.FindWithTag("Player").GetComponent<vp_FPPlayerDamageHandler>().Damage(new vp_DamageInfo(500f, null, vp_DamageInfo.DamageType.Bullet));
	}

	/// <summary>The blow that kills the player, and the time its death takes.</summary>
	static void KillPlayer()
	{
		Blow();
		// Two seconds let the death finish before the caller checks the state.
		Host.Wait(2);
	}

	[Fact]
	public void PlayOnTheBriefingLoadsTheLevelAndATapAfterASecondStartsPlay()
	{
		// Save(3) makes mission 3 the next one, behind the MediumMission button. Its briefing
		// names "Mission 03".
		string folder = Save(3);
		Run.Menus(folder);
		Run.Tap("MediumMission");
		// The checks right after this tap see the LOADING state and the loading screen before the
		// level is up.
		Host.Tap(Host.Find("PlayMission"));
		Assert.Equal(GameManager.GameState.LOADING, State);
		Assert.True(Shown("Loading(Clone)"));

		// Six frames bring in the level "Final Corridor" and the MISSIONSTART state.
		Host.Frames(6);
		Assert.Equal("Final Corridor", Application.loadedLevelName);
		Assert.Equal(GameManager.GameState.MISSIONSTART, State);
		Assert.Equal(GameObject.FindWithTag("PlayerPosition").transform.position, GameObject.FindWithTag("Player").transform.position);
		Assert.Equal(0, MissionManager.totalKills);
		Assert.Equal("0/4", Text("EnemyCount"));
		Assert.False(Shown("PauseButton"));
		string briefing = "Mission 03 : Clear the area. Kill all zombies.";
		// The briefing types itself out. Just after the load it is a strict prefix of the full
		// text, and 1.5 seconds later it is complete.
		Assert.True(Text("Briefing").Length < briefing.Length && briefing.StartsWith(Text("Briefing")));
		Assert.False(Shown("TapToContinue"));
		Run.Tap("TapArea");
		Assert.Equal(GameManager.GameState.MISSIONSTART, State);

		Host.Wait(1.5f);
		Assert.Equal(briefing, Text("Briefing"));
		// The mission timer stays frozen through the briefing. It only runs once the tap after the
		// prompt has started play.
		Assert.True(TimerControl.isTimeFroozen);
		Run.Tap("TapArea");
		Assert.Equal(GameManager.GameState.GAMEPLAY, State);
		Assert.False(Shown("MissionStart(Clone)"));
		Assert.True(Shown("PauseButton"));
		Assert.False(TimerControl.isTimeFroozen);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheLoadingScreenShowsItsBarRisingUntilTheLevelIsLoaded()
	{
		Run.Menus();
		Run.Tap("EasyMission");
		Host.Frames(2);
		// Two frames after the tap, the screen dump shows the loading bar at 0.6 while the menus
		// scene is still loaded. One more frame brings in the level.
		Assert.Contains("<0.6>  (LoadingBar)", Program.Screen());
		Assert.Equal("MenusScene", Application.loadedLevelName);
		Host.Frame();
		Assert.Equal("Final Corridor", Application.loadedLevelName);
	}

	[Fact]
	public void ACompletedMissionPaysKillsAndHeadshotsSavesAndContinueReturnsToTheMenus()
	{
		// Auto fire is on, so KillAll's aiming alone makes the kills.
		string folder = Save(4, true);
		Play(folder, "MediumMission");
		StartPlay();
		KillAll();
		Host.Wait(2);

		Assert.True(Shown("MissionComplete"));
		Assert.False(Shown("MissionFail"));
		// Mission 4 pays 3000 cash and 15 gold, a cash a kill and a headshot; each kill here is a headshot.
		Assert.Equal(4, MissionManager.totalKills);
		Assert.Equal(4, MissionManager.headShots);
		Assert.Equal("4", Text("Kills"));
		Assert.Equal("4", Text("HeadShots"));
		Assert.Equal("3000", Text("Bonus"));
		// 3008 = the 3000 mission bonus + 4 for the kills + 4 for the headshots.
		Assert.Equal("3008", Text("Cash"));
		Assert.Equal("15", Text("Gold"));
		Assert.Equal(5, Data.lastCompletedLevel);
		// Experience: the share of shots that hit in percent, 75 and 3 a headshot.
		Assert.Equal((int)(MissionManager.totalHits * 100 / MissionManager.totalShots) + 75 + 4 * 3, Data.getPlayerExperiencePoints());

		Run.Tap("Continue");
		Host.Frames(4);
		Assert.Equal(GameManager.GameState.MAINMENU, State);
		Assert.Equal("Mission 5", Text("MissionLabel"));

		Run.Menus(folder);
		// The saved totals add the starting 100 cash and 90 gold: 100 + 3008 = 3108 and 90 + 15 =
		// 105.
		Assert.Equal("3108", Text("CashLabel"));
		Assert.Equal("105", Text("GoldLabel"));
		Assert.Equal("Mission 5", Text("MissionLabel"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EveryFourthContinueAfterASuccessAsksForARatingAndTheRatingIsKept()
	{
		string folder = Save(4);
		Play(folder, "MediumMission");
		StartPlay();
		// Setting the count to 3 makes the Continue below the fourth one, which brings the rating
		// prompt.
		SingeltonBase<GameManager>.Instance.RateUsCount = 3;
		// CompleteMission ends the mission at once, with no zombie killed.
		GameObject.Find("MissionManager").GetComponent<MissionManager>().CompleteMission();
		Host.Wait(2);
		Run.Tap("Continue");
		Assert.True(Shown("EnjoyTitle"));
		Run.Tap("EnjoyYes");
		Run.Tap("RateNow");
		Host.Frames(4);
		Assert.Contains("https://play.google.com/store/apps/details?id=com.brilaro.zombies.rivalry", Application.OpenedURLs);
		Assert.Equal(GameManager.GameState.MAINMENU, State);
		// The flag set by the rating path is checked after the return to the main menu.
		Assert.True(UserPrefs.isRatesUS);
	}

	[Fact]
	public void TheZombiesKillThePlayerAndAReviveForGoldResumesPlay()
	{
		string folder = Save(4);
		Play(folder, "MediumMission");
		StartPlay();
		// With no aiming and auto fire off, the zombies reach the player. The wait allows up to 60
		// seconds for the REVIVE state.
		WaitFor(GameManager.GameState.REVIVE, 60);
		Host.Wait(0.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("30 GOLD \n TO REVIVE", Text("GoldToRevive"));
		Assert.False(Shown("MissionFail"));
		EnemyController[] up = Object.FindObjectsOfType<EnemyController>();
		Assert.NotEmpty(up);

		Run.Tap("UseGold");
		Host.Wait(0.3f);
		// A gold revive costs 30: 90 - 30 = 60.
		Assert.Equal(60, Data.getPlayerGold());
		Assert.Equal(GameManager.GameState.GAMEPLAY, State);
		Assert.False(Shown("MissionEndMenu"));
		Assert.True(Shown("EnemyCount"));
		Assert.True(Shown("PauseButton"));
		Assert.Equal(100f, Object.FindObjectOfType<HealthManager>().health);
		// Every zombie that was up at the death is dead after the revive.
		foreach (EnemyController zombie in up) Assert.True(zombie.isDead);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AVideoReviveKillsTheZombiesOutAndTheNextWaveMustStillBeFought()
	{
		Play(Save(4), "MediumMission");
		StartPlay();
		WaitFor(GameManager.GameState.REVIVE, 60);
		Run.Tap("WatchVideo");
		Host.Wait(3);
		Assert.Equal(GameManager.GameState.GAMEPLAY, State);
		// The video revive kills the zombies that were up. The count then reads 2 of 4, and two
		// living zombies of the next wave remain.
		Assert.Equal("2/4", Text("EnemyCount"));
		Assert.Equal(2, System.Array.FindAll(Object.FindObjectsOfType<EnemyController>(), e => !e.isDead).Length);
	}

	[Fact]
	public void PauseStopsTimeAndResumeSettingsAndAbortWork()
	{
		string folder = Save(4);
		Play(folder, "MediumMission");
		StartPlay();
		// Three seconds of play give a zombie time to appear and move.
		Host.Wait(3);
		Transform zombie = Object.FindObjectOfType<EnemyController>().transform;

		Run.Tap("PauseButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("PauseTitle"));
		Assert.False(Shown("FireButton"));
		Vector3 at = zombie.position;
		Host.Wait(2);
		// With the time scale at 0, the zombie stays where it was through two seconds.
		Assert.Equal(at, zombie.position);

		Run.Tap("Settings");
		Assert.False(Shown("PauseTitle"));
		Run.Tap("FireOn");
		Assert.True(Data.autoFire);
		Run.Tap("SettingsBack");
		Run.Tap("Resume");
		Host.Wait(0.5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("PauseTitle"));
		Assert.True(Shown("PauseButton"));
		// The fire button stays hidden after the resume because auto fire was turned on in the
		// pause settings.
		Assert.False(Shown("FireButton"));
		Host.Wait(1);
		Assert.NotEqual(at, zombie.position);

		// The back key pauses the mission just as the pause button does.
		Host.PressKey(KeyCode.Escape);
		Host.Frame();
		Assert.Equal(0f, Time.timeScale);
		Run.Tap("Abort");
		Host.Frames(4);
		Assert.Equal(GameManager.GameState.MAINMENU, State);
		Assert.Equal(1f, Time.timeScale);
		// Aborting returns to the menus with the time scale back at 1 and the mission not
		// advanced.
		Assert.Equal("Mission 4", Text("MissionLabel"));

		Run.Menus(folder);
		// The auto fire choice made in the pause settings was saved.
		Assert.True(Data.autoFire);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheCashBoostDoublesKillHeadshotAndMissionCashButNotGoldAndAFailPaysNoGoldNorProgress()
	{
		string folder = Save(4);
		Data.isDoubleCash = true;
		SingeltonBase<PlayerDataController>.Instance.Save();
		Play(folder, "MediumMission");
		StartPlay();
		// The kill and headshot counts are set directly, so CompleteMission pays for them without
		// any play.
		MissionManager.totalKills = 4;
		MissionManager.headShots = 2;
		GameObject.Find("MissionManager").GetComponent<MissionManager>().CompleteMission();
		Host.Wait(2);
		Assert.Equal("8", Text("Kills"));
		Assert.Equal("4", Text("HeadShots"));
		// With the boost everything is doubled: 8 kills, 4 headshots and 2 × (3000 + 4 + 2) = 6012
		// cash. The gold stays at 15.
		Assert.Equal("6012", Text("Cash"));
		Assert.Equal("15", Text("Gold"));
		// 100 + 6012 = 6112 cash and 90 + 15 = 105 gold.
		Assert.Equal(6112, Data.getPlayerCash());
		Assert.Equal(105, Data.getPlayerGold());

		// No video and too little gold: the death fails the mission at once.
		Data.setPlayerGold(-85);
		SingeltonBase<PlayerDataController>.Instance.Save();
		// After the first mission, lastCompletedLevel is 5, so the next mission is the boss
		// mission.
		Play(folder, "BossMission");
		StartPlay();
		Advertisement.ready = false;
		MissionManager.totalKills = 4;
		MissionManager.headShots = 2;
		KillPlayer();
		Assert.Equal(GameManager.GameState.LEVELFAIL, State);
		Assert.True(Shown("MissionFail"));
		Assert.False(Shown("ReviveMenu"));
		// A fail still pays the doubled kill and headshot cash, 2 × (4 + 2) = 12, but no gold.
		// lastCompletedLevel stays 5.
		Assert.Equal("12", Text("Cash"));
		Assert.Equal("0", Text("Gold"));
		Assert.Equal(5, Data.lastCompletedLevel);

		Run.Menus(folder);
		// 6112 + 12 = 6124 cash, and the gold is the 20 left after the deduction.
		Assert.Equal("6124", Text("CashLabel"));
		Assert.Equal("20", Text("GoldLabel"));
		Assert.Equal("Mission 5", Text("MissionLabel"));
	}

	[Fact]
	public void AReviveTakesGoldOnlyWhenThePlayerHasEnoughAndGivingUpFails()
	{
		string folder = Save(4);
		// 90 - 70 = 20 gold, too little for a revive.
		Data.setPlayerGold(-70);
		SingeltonBase<PlayerDataController>.Instance.Save();
		Play(folder, "MediumMission");
		StartPlay();
		// A blow in the second between the death and the revive screen leaves the revive to that screen.
		Blow();
		Host.Wait(0.3f);
		KillPlayer();
		Assert.Equal(GameManager.GameState.REVIVE, State);
		Assert.False(Shown("MissionFail"));

		Run.Tap("UseGold");
		Host.Frames(10);
		// With 20 gold, UseGold takes nothing and the revive screen stays up.
		Assert.Equal(20, Data.getPlayerGold());
		Assert.Equal(GameManager.GameState.REVIVE, State);
		Assert.True(Shown("ReviveMenu"));

		Run.Tap("GiveUp");
		Host.Wait(0.5f);
		Assert.True(Shown("MissionFail"));
		Assert.False(Shown("ReviveMenu"));
		Assert.Equal(20, Data.getPlayerGold());
		// Giving up fails the mission and leaves the progress at mission 4.
		Assert.Equal(4, Data.lastCompletedLevel);
	}
}
