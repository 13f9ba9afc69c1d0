// Jobs 14, 15, 19 and 20 (zombies, shooting, HUD extras, tutorial) in the start's stand-in level, played from the main
// menu: mission 1, its briefing, and the tutorial's taps up to the step that sends the zombies.
using System.Linq;
using UnityEngine;
using Xunit;

public class ZombiesAndShootingTests
{
	static GameManager Game { get { return SingeltonBase<GameManager>.Instance; } }
	static PlayerData Save { get { return SingeltonBase<PlayerDataController>.Instance.playerData; } }
	static HealthManager Health { get { return Object.FindObjectOfType<HealthManager>(); } }
	static vp_FPWeaponShooter Gun { get { return Camera.main.GetComponentInChildren<vp_FPWeaponShooter>(); } }

	/// <summary>Mission 1 from the main menu, past its briefing; prepare changes the save before the mission loads.</summary>
	static void PlayMissionOne(System.Action prepare = null)
	{
		Run.Menus();
		if (prepare != null)
		{
			prepare();
			SingeltonBase<PlayerDataController>.Instance.Save();
		}
		Run.Tap("EasyMission");
		Host.Wait(3);
		Run.Tap("TapArea");
		Host.Wait(1);
	}

	/// <summary>The tutorial's first three taps: look, move, and the shooting step, which sends the zombies.</summary>
	static void SendTheZombies()
	{
		for (int i = 0; i < 3; i++) Run.Tap("TutorialTouch");
	}

	static EnemyController[] Alive()
	{
		return Object.FindObjectsOfType<EnemyController>().Where(e => !e.isDead).ToArray();
	}

	/// <summary>What the start's aim does, at one zombie's part ("Bones/Spine", "Bones/Spine/Head").</summary>
	static void Aim(EnemyController zombie, string part)
	{
		Camera.main.transform.LookAt(zombie.transform.Find(part).GetComponent<Collider>().bounds.center);
		Host.Frame();
	}

	/// <summary>Holds the fire button for one shot.</summary>
	static void Shoot()
	{
		Program.Command("fire");
		Program.Command("release");
		Host.Wait(0.2f);
	}

	/// <summary>Head shots until every zombie out is dead.</summary>
	static void KillAll()
	{
		foreach (EnemyController zombie in Alive())
			for (int i = 0; i < 5 && !zombie.isDead; i++)
			{
				Aim(zombie, "Bones/Spine/Head");
				Shoot();
			}
	}

	static void WaitUntil(System.Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f) Host.Wait(0.1f);
		Assert.True(done(), "not within " + seconds + " s");
	}

	static string Label(string name) { return Run.Find<UILabel>(name).text; }

	// Job 14
	[Fact]
	public void ZombiesComeAtThePlayerAndTheirBlowsLowerTheHealthBar()
	{
		PlayMissionOne();
		Assert.Equal("0/4", Label("EnemyCount"));
		Assert.Empty(Alive());
		SendTheZombies();
		Host.Wait(0.5f);
		EnemyController zombie = Alive().Single();
		float start = Vector3.Distance(zombie.transform.position, Health.transform.position);
		WaitUntil(() => Health.health < 100, 20);
		Assert.True(start > 25 && Vector3.Distance(zombie.transform.position, Health.transform.position) < zombie.EnemyAttackDistance + 0.01f);
		// Mission 1 halves the blows: 4 x 1.5 / 2.
		Assert.Equal(97f, Health.health);
		Assert.Equal(0.97f, Run.Find<UISlider>("HealthBar").value, 3);
		Assert.NotNull(Host.Find("Scratch"));
		Assert.Contains(zombie.gameObject, Object.FindObjectOfType<RadarNew>().Enemies);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ShowPrintsTheHealthBarAndTheRadarsBlipForEachZombieOut()
	{
		PlayMissionOne();
		SendTheZombies();
		WaitUntil(() => Health.health < 100, 20);
		string screen = Program.Screen();
		Assert.Contains("<0.97>  (HealthBar)", screen);
		Assert.Equal(Alive().Length, screen.Split("{\"radar-enemy\"").Length - 1);

		// Each blip is centred on its place: a zombie hitting the player from 7 units is 4.2 pixels from the radar's
		// centre at its zoom of 0.6.
		Vector2[] centres = GUI.Drawn.Select(d => System.Text.RegularExpressions.Regex.Match(d, @"\((.*)\)$").Groups[1].Value.Split(", ")
			.Select(n => float.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray())
			.Select(r => new Vector2(r[0] + r[2] / 2, r[1] + r[3] / 2)).ToArray();
		Assert.True(centres.Skip(1).Min(blip => Vector2.Distance(blip, centres[0])) < 5);
	}

	[Fact]
	public void TheShieldTakesTheBlowsWhileItIsOn()
	{
		PlayMissionOne(() => { Save.PlayerSheildLevel = 1; Save.PlayerSheildValue = 20; });
		Assert.Null(Host.Find("ShieldBar"));
		Run.Tap("ShieldToggle");
		Assert.NotNull(Host.Find("ShieldBar"));
		SendTheZombies();
		WaitUntil(() => Save.PlayerSheildValue < 20, 20);
		Assert.Equal(100f, Health.health);
		Assert.Equal(0.95f, Run.Find<UISlider>("ShieldBar").value, 3);

		Run.Tap("ShieldToggle");
		Assert.Null(Host.Find("ShieldBar"));
		WaitUntil(() => Health.health < 100, 5);
		Assert.Equal(19f, Save.PlayerSheildValue);
	}

	// Job 15
	[Fact]
	public void AimedShotsSpendAmmoShownOnTheHudAndReloadRefillsIt()
	{
		PlayMissionOne();
		Assert.Equal("20/120", Label("BulletCount"));
		SendTheZombies();
		Host.Wait(1);
		Program.Command("aim GREEN_ZOMBIE_5(Clone)");
		Program.Command("fire");
		Host.Wait(0.5f);
		Program.Command("release");
		Host.Frame();
		Assert.Equal("16/120", Label("BulletCount"));
		Assert.Equal(20f, Alive().Single().health.health);

		Run.Tap("ReloadButton");
		Host.Wait(1);
		Assert.Equal("16/120", Label("BulletCount"));
		Host.Wait(0.6f);
		Assert.Equal("20/116", Label("BulletCount"));

		Shoot();
		Assert.Equal("1/4", Label("EnemyCount"));
		Assert.Equal("GREEN_ZOMBIE_5", Label("EnemyInfoLabel"));
		// The level's day track started once: the state changes and sounds of play since left it playing on.
		Assert.Single(SingeltonBase<SoundManager>.Instance.GetComponent<AudioSource>().played, clip => clip == "gamePlayBG1");
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheSavedAmmoIsTheMissionsReserveAndTheRoundsFiredAreGoneFromItAfterAnAbort()
	{
		PlayMissionOne(() => Save.GunsList[0].totalBullets = 240);
		Assert.Equal("20/240", Label("BulletCount"));
		Program.Command("fire");
		Host.Wait(0.5f);
		Program.Command("release");
		Assert.Equal("16/240", Label("BulletCount"));

		Run.Tap("PauseButton");
		Run.Tap("Abort");
		Run.Menus(Application.persistentDataPath);
		Assert.Equal(236, Save.GunsList[0].totalBullets);
	}

	[Fact]
	public void TheGunLastSelectedIsTheOneThatFires()
	{
		PlayMissionOne(() => { Save.GunsList[2].gunState = PlayerDataController.GUN_STATE.EQUIPED; Save.lastSelectedGun = 3; });
		Assert.Equal("30/180", Label("BulletCount"));
		SendTheZombies();
		Host.Wait(1);
		EnemyController zombie = Alive().Single();
		Aim(zombie, "Bones/Spine");
		Shoot();
		Assert.Equal(65f, zombie.health.health);
		Assert.Equal("Gun3", Gun.name);
	}

	[Fact]
	public void AHeadHitDoesDoubleDamageAndCountsAsAHeadshotWhenItKills()
	{
		PlayMissionOne();
		SendTheZombies();
		Host.Wait(1);
		EnemyController zombie = Alive().Single();
		Aim(zombie, "Bones/Spine");
		Shoot();
		Shoot();
		Aim(zombie, "Bones/Spine/Head");
		Shoot();
		Assert.Equal(20f, zombie.health.health);
		Assert.Equal(0, MissionManager.headShots);
		Assert.Null(Host.Find("HeadShot"));
		Shoot();
		Assert.True(zombie.isDead);
		Assert.Equal(1, MissionManager.headShots);
		Assert.NotNull(Host.Find("HeadShot"));

		// With its buffered blood effects out, the pool makes another at the hit and takes it back.
		ModeController mode = Object.FindObjectOfType<ModeController>();
		ObjectPoolNew.instance.pooledObjects[0].Clear();
		GameObject extra = mode.getBloodEffect(1f, new Vector3(1, 2, 3), false);
		Assert.Equal(new Vector3(1, 2, 3), extra.transform.position);
		ObjectPoolNew.instance.PoolObject(extra);
		Assert.False(extra.activeSelf);
	}

	[Fact]
	public void BoostsRaiseDamageAndFireRateAndTakeAwayReloadsAndAmmoUse()
	{
		PlayMissionOne(() => { Save.isfiftyPercentDamage = true; Save.isFireRatethirty = true; Save.isNoReload = true; Save.isInfiniteBullets = true; });
		SendTheZombies();
		Host.Wait(1);
		EnemyController zombie = Alive().Single();
		Aim(zombie, "Bones/Spine");
		Shoot();
		Assert.Equal(70f, zombie.health.health);

		// Away from the zombies: 0.15 s between shots less 30 percent, a reload that takes no time and draws no rounds.
		Camera.main.transform.LookAt(Camera.main.transform.position + new Vector3(0, 1, -1));
		Program.Command("fire");
		Host.Wait(3);
		Program.Command("release");
		Assert.Equal(24, Gun.ShotsFired);
		Assert.Equal("16/120", Label("BulletCount"));
	}

	[Fact]
	public void WavesReleaseTheirZombiesInChunksAndTheNextWaveFollowsAClearedOne()
	{
		PlayMissionOne();
		SendTheZombies();
		float sent = Time.time;
		Host.Wait(0.3f);
		// The wave lets out one zombie, the next 2 s later, or at once when the first is killed.
		Assert.Single(Alive());
		KillAll();
		Assert.True(Time.time - sent < 2);
		Assert.Single(Alive());
		KillAll();
		// A cleared wave starts the next, the last one with an alert, and it releases its zombies one every 2 s.
		Assert.NotNull(Host.Find("Alert"));
		Host.Wait(0.2f);
		Assert.Single(Alive());
		Host.Wait(2);
		Assert.Equal(2, Alive().Length);
		Assert.Equal("2/4", Label("EnemyCount"));
	}

	[Fact]
	public void TheLastKillCompletesTheMissionInSlowMotionThroughTheEndMenu()
	{
		PlayMissionOne();
		NavigationController navigation = Host.Find("Navigation").GetComponent<NavigationController>();
		navigation.anglesAdjustment = new Vector3(0, 30, 0);
		SendTheZombies();
		for (int i = 0; i < 40 && MissionManager.currentMission.enemyKilled < 4; i++)
		{
			Host.Wait(0.5f);
			KillAll();
		}
		Assert.Equal(0.5f, Time.timeScale);
		// The cleared area opens the next one and the navigation arrow points at it.
		Assert.NotNull(Host.Find("Area2"));
		Assert.NotNull(Host.Find("NavigationArrow"));
		Assert.Equal(GameManager.GameState.GAMEPLAY, Game.GetCurrentGameState());
		Host.Wait(3);
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, Game.GetCurrentGameState());
		// The arrow turns to the next area, its fixed offset added once.
		Transform arrow = navigation.arrow3d.transform;
		Quaternion look = Quaternion.Inverse(arrow.parent.rotation) * Quaternion.LookRotation(navigation.currentCheckPoint.position - arrow.position);
		Assert.InRange(Mathf.Repeat(arrow.localEulerAngles.y - look.eulerAngles.y - 30 + 180, 360) - 180, -5f, 5f);
		Assert.Equal("MISSION COMPLETE", Label("MissionComplete"));
		Host.Wait(3);
		Assert.Equal("4", Label("Kills"));
		Assert.Empty(Host.Errors);
	}

	// Job 19
	[Fact]
	public void HudButtonsUseAHealthKitThrowAGrenadeZoomAndFireByThemselves()
	{
		PlayMissionOne();
		SendTheZombies();
		WaitUntil(() => Health.health < 100, 20);
		Run.Tap("HealthKit");
		Assert.Equal(100f, Health.health);
		Assert.Equal(1f, Run.Find<UISlider>("HealthBar").value);
		Assert.Equal("0", Label("HealthKitCount"));

		EnemyController zombie = Alive().First();
		Aim(zombie, "Bones/Spine");
		Run.Tap("GrenadeButton");
		Assert.Equal("1", Label("GrenadeCount"));
		Assert.Equal(1, Save.getPlayerGernades());
		Host.Wait(2.5f);
		Assert.False(zombie.isDead);
		Host.Wait(1);
		Assert.True(zombie.isDead);

		Run.Tap("BinocularButton");
		Assert.NotNull(Host.Find("BinocularView"));
		Assert.Equal(15f, Camera.main.fieldOfView);
		Run.Tap("BinocularButton");
		Assert.Equal(60f, Camera.main.fieldOfView);

		Run.Tap("PauseButton");
		Run.Tap("Settings");
		Run.Tap("FireOn");
		Run.Tap("SettingsBack");
		Run.Tap("Resume");
		Assert.Null(Host.Find("FireButton"));
		Camera.main.transform.LookAt(Camera.main.transform.position + new Vector3(0, 1, -1));
		int shots = Gun.ShotsFired;
		Host.Wait(1);
		Assert.Equal(shots, Gun.ShotsFired);
		WaitUntil(() => Alive().Length > 0, 5);
		Aim(Alive().First(), "Bones/Spine");
		Host.Wait(0.5f);
		Assert.True(Gun.ShotsFired > shots);
		Assert.Empty(Host.Errors);
	}

	// Job 20
	[Fact]
	public void MissionOneTutorialAdvancesStepByStepByTap()
	{
		PlayMissionOne();
		string[] hints = { "SWIPE THE SCREEN TO LOOK AROUND", "USE THE JOYSTICK TO WALK", "ZOMBIES! AIM AT ONE AND HOLD THE FIRE BUTTON",
			"THE ARROW SHOWS WHERE TO GO NEXT", "TAP THE HEALTH KIT TO FILL YOUR HEALTH", "TAP THE GRENADE TO THROW IT",
			"TAP RELOAD TO FILL YOUR GUN", "TURN YOUR ARMOUR ON AND THE ZOMBIES HIT THE ARMOUR" };
		for (int step = 0; step < hints.Length; step++)
		{
			Assert.Equal(hints[step], Label("Hint"));
			// The shooting step's tap sends the zombies.
			Assert.Equal(step > 2, Alive().Length > 0);
			TutorialController.TutorialState before = TutorialController.instance.currentState;
			Run.Tap("TutorialTouch");
			Assert.NotEqual(before, TutorialController.instance.currentState);
			Host.Wait(0.2f);
		}
		Assert.Equal(TutorialController.TutorialState.WEAPON_SCREEN_STEP, TutorialController.instance.currentState);
		Assert.Null(Host.Find("Hint"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MissionTwoWaitsForTheGunSwapStepWhichIsSavedOnce()
	{
		PlayMissionOne(() => Save.lastCompletedLevel = 2);
		Assert.Equal(2, UserPrefs.currentMissionNo);
		Host.Wait(3);
		Assert.Empty(Alive());

		Run.Tap("GunSwapTutorial");
		Assert.Null(Host.Find("GunSwapTutorial"));
		WaitUntil(() => Alive().Length > 0, 5);

		Run.Menus(Application.persistentDataPath);
		Assert.True(Save.isGunSwape);
		Assert.Empty(Host.Errors);
	}
}
