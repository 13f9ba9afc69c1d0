using UnityEngine;

/// <summary>
/// The gameplay HUD of a level. It registers with MenuManager under GAMEPLAY (the state the loading screen
/// set) and opens the mission briefing; MenuManager forwards the game's HUD calls to it. Beside its widgets
/// (hud) it holds the level's pause menu, mission end menu and loading screen, which it shows and hides.
/// </summary>
public class HudMenuManager : MonoBehaviour
{
	public UFPSControllerReferenceTaker ufpsRefrenceTaker;

	// the HUD's widgets, hidden while the mission end menu shows
	public GameObject hud;
	// joystick and buttons, off while a menu or the briefing shows
	public GameObject controls;
	// the touch area that turns the camera
	public GameObject touchLook;
	public GameObject fireButton;
	public GameObject aimTarget;

	public UISlider healthBar;
	public UISlider shieldBar;
	public UISlider bossHealthBar;
	public UILabel bulletCountLabel;
	public UILabel enemyCountLabel;
	public UILabel healthKitCountLabel;
	public UILabel gernadeCountLabel;
	// on the player's camera: throws along the aim
	public GernadeThrow gernadeThrow;
	public GameObject headShot;
	public GameObject enemyInfo;
	public UILabel enemyInfoLabel;
	public GameObject alert;
	public TypeWriterScript instructionLabel;
	// one blood mark a EnemyEnums.HitIndicatorType
	public GameObject[] scratchMarks;
	public GameObject venomMark;

	public GameObject pauseMenu;
	public GameObject missionEndMenu;
	public GameObject loading;

	// HUD controls the tutorial shows step by step
	public GameObject[] tutorialObjects;
	public GameObject[] hudButtons;
	public GameObject autoFireTutorial;
	public GameObject openDoorTutorial;
	public GameObject gunSwapTutorial;

	// true while the fire button is held (MenuManager.setAutoManualFire)
	public bool isDown;

	HealthManager healthManager;
	GameObject player;
	// a physics step has run with the revive flag set (FixedUpdate)
	bool isReviveStepDone;

	void Awake()
	{
		// Registered in Awake, before the HUD's own buttons (Toggle) reach it through MenuManager in Start.
		sendReferenceToMenuManager();
	}

	void Start()
	{
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		// With auto fire the gun fires by itself, so the fire button is hidden (as Toggle does).
		setFireButton(!playerData.autoFire);
		healthKitCountLabel.text = playerData.getPlayerMedKits().ToString();
		gernadeCountLabel.text = playerData.getPlayerGernades().ToString();
		UpdateEnemyCountText();
		// Mission 2 starts its zombies only after the gun swap step is done and saved (MiniMission.Start).
		if(UserPrefs.currentMissionNo == 2 && !playerData.isGunSwape)
		{
			gunSwapTutorial.SetActive(true);
		}
		// The briefing comes once the HUD is registered: MISSIONSTART turns the HUD's controls off first.
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.MISSIONSTART);
	}

	private void sendReferenceToMenuManager()
	{
		SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.HudMenuManager, this.gameObject);
	}

	/// <summary>
	/// A revive kills the zombies active at the death in the physics step after it (EnemyController.FixedUpdate).
	/// The flag is cleared in the Update after that step, before the next wave, released 0.1 s after the last
	/// death, comes out: that wave is fought.
	/// </summary>
	void FixedUpdate()
	{
		isReviveStepDone = MissionEndMenuManager.isRevivePlayer;
	}

	void Update()
	{
		if(isReviveStepDone)
		{
			MissionEndMenuManager.isRevivePlayer = false;
			isReviveStepDone = false;
		}
		if(player == null)
		{
			player = GameObject.FindGameObjectWithTag("Player");
		}
		vp_FPWeaponShooter shooter = player.GetComponentInChildren<vp_FPWeaponShooter>();
		if(shooter == null)
		{
			return;
		}
		if(controls.activeSelf && (isDown || (SingeltonBase<PlayerDataController>.Instance.playerData.autoFire && isAimOnEnemy())))
		{
			shooter.TryFire();
		}
		UpdateBulletCountText(shooter.ReserveCount, shooter.AmmoCount);
	}

	bool isAimOnEnemy()
	{
		Transform aim = Camera.main.transform;
		RaycastHit hit;
		if(Physics.Raycast(aim.position, aim.forward, out hit))
		{
			EnemyController enemyController = hit.collider.GetComponentInParent<EnemyController>();
			return enemyController != null && !enemyController.isDead;
		}
		return false;
	}

	HealthManager getHealthManager()
	{
		if(healthManager == null)
		{
			healthManager = FindObjectOfType(typeof(HealthManager)) as HealthManager;
		}
		return healthManager;
	}

	public void UpdateEnemyCountText()
	{
		enemyCountLabel.text = MissionManager.currentMission.enemyKilled + "/" + MissionManager.currentMission.TotalEnemiesToKill;
	}

	public void UpdateBulletCountText(int totalBullets, int remainingBullets)
	{
		bulletCountLabel.text = remainingBullets + "/" + totalBullets;
	}

	/// <summary>
	/// Shows the name of the enemy just killed for time seconds.
	/// </summary>
	public void showenemyInfo(EnemyController enemyController, float time)
	{
		enemyInfoLabel.text = enemyController.name.ToString();
		enemyInfo.SetActive(true);
		CancelInvoke("hideEnemyInfo");
		Invoke("hideEnemyInfo", time);
	}

	void hideEnemyInfo()
	{
		enemyInfo.SetActive(false);
	}

	public void ShowHeadShot()
	{
		headShot.SetActive(true);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HEADSHOT);
		CancelInvoke("hideHeadShot");
		Invoke("hideHeadShot", 1f);
	}

	void hideHeadShot()
	{
		headShot.SetActive(false);
	}

	/// <summary>
	/// The last wave is coming (MiniMission): the alert shows with the alarm for a few seconds.
	/// </summary>
	public void showAlert()
	{
		alert.SetActive(true);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.ALARM);
		CancelInvoke("hideAlert");
		Invoke("hideAlert", 3f);
	}

	void hideAlert()
	{
		alert.SetActive(false);
	}

	/// <summary>
	/// Back or the HUD's pause button opens the pause menu, and back again closes it. The game stays in
	/// GAMEPLAY: the pause menu freezes time and the controls when enabled and gives them back when it is
	/// disabled in GAMEPLAY (PauseMenuManager.OnEnable/OnDisable).
	/// </summary>
	public void showPause()
	{
		if(pauseMenu.activeSelf)
		{
			pauseMenu.GetComponent<PauseMenuManager>().Resume();
		}
		else
		{
			pauseMenu.SetActive(true);
		}
	}

	public void setHealthBar(float healthDif)
	{
		healthBar.value = healthDif / getHealthManager().MAX_HEALTH_VALUE;
	}

	public void setBossHealthBar(float healthDif, float maxHealth)
	{
		bossHealthBar.gameObject.SetActive(true);
		bossHealthBar.value = healthDif / maxHealth;
	}

	/// <summary>
	/// Shows the shield left while the shield is up (full is MAX_SHIELD_VALUE a shield level) and hides the
	/// bar otherwise.
	/// </summary>
	public void setShieldBar()
	{
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		bool isActive = getHealthManager().isSheildActive();
		shieldBar.gameObject.SetActive(isActive);
		if(isActive)
		{
			shieldBar.value = playerData.PlayerSheildValue / (playerData.PlayerSheildLevel * playerData.MAX_SHIELD_VALUE);
		}
	}

	/// <summary>
	/// The shield toggle (Toggle): ON puts the shield up, so blows drain it instead of health
	/// (HealthManager), OFF takes it down.
	/// </summary>
	public void setShieldBar(MenuEnums.ToggleState state)
	{
		SingeltonBase<PlayerDataController>.Instance.playerData.PlayerShieldEnable = state == MenuEnums.ToggleState.ON;
		setShieldBar();
	}

	/// <summary>
	/// The health kit: spends one of the player's kits and fills the health.
	/// </summary>
	public void RefillHealth()
	{
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		if(playerData.getPlayerMedKits() > 0)
		{
			playerData.setPlayerMedKits(-1);
			SingeltonBase<PlayerDataController>.Instance.Save();
			healthKitCountLabel.text = playerData.getPlayerMedKits().ToString();
			fillHealth();
		}
	}

	/// <summary>
	/// The grenade button: spends one of the player's grenades and throws it.
	/// </summary>
	public void ThrowGernade()
	{
		PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
		if(playerData.getPlayerGernades() > 0)
		{
			playerData.setPlayerGernades(-1);
			SingeltonBase<PlayerDataController>.Instance.Save();
			gernadeCountLabel.text = playerData.getPlayerGernades().ToString();
			gernadeThrow.ThrowGernade();
		}
	}

	void fillHealth()
	{
		HealthManager health = getHealthManager();
		health.health = health.MAX_HEALTH_VALUE;
		UserPrefs.health = health.health;
		UserPrefs.Save();
		setHealthBar(health.health);
	}

	/// <summary>
	/// The player comes back from death with full health. The end menu set isGameOver and the death set
	/// isStoryModeActive, which both stop the zombies; they are cleared so play goes on.
	/// </summary>
	public void Revive()
	{
		fillHealth();
		GameManager.isGameOver = false;
		ModeController.isStoryModeActive = false;
	}

	/// <summary>
	/// Called when a revive closes the mission end menu, for gold or for a video
	/// (MissionEndMenuManager.waitToHideSubScreen). The video path never calls Revive, so the player is
	/// revived here. The revive flag was cleared a physics step after the revive (FixedUpdate).
	/// </summary>
	public void showHUD()
	{
		Revive();
		missionEndMenu.SetActive(false);
		hud.SetActive(true);
		enablePlayerControles();
	}

	/// <summary>
	/// The mission failed: the end menu shows its fail screen, as the other mission end paths do
	/// (MissionManager.CompleteMission, HealthManager.WaitForDeadEffect).
	/// </summary>
	public void levelEnd()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAILSOUND);
		SingeltonBase<GameManager>.Instance.SetCurrentGameState(GameManager.GameState.LEVELFAIL);
		showMissionEnd();
	}

	/// <summary>
	/// Shows the mission end menu in place of the HUD; the menu reads the game state (LEVELCOMPLETE,
	/// LEVELFAIL, REVIVE) when it is enabled.
	/// </summary>
	public void showMissionEnd()
	{
		hud.SetActive(false);
		missionEndMenu.SetActive(true);
	}

	public void showLoading()
	{
		loading.SetActive(true);
	}

	/// <summary>
	/// Controls off for a menu or the briefing; the last bullet's camera also takes the camera look away.
	/// </summary>
	public void DisablePlayerControls(bool isDisableCamera)
	{
		isDown = false;
		controls.SetActive(false);
		if(isDisableCamera)
		{
			touchLook.SetActive(false);
		}
	}

	public void enablePlayerControles()
	{
		controls.SetActive(true);
		touchLook.SetActive(true);
	}

	/// <summary>
	/// The last kill: no more shooting while the mission ends.
	/// </summary>
	public void DisableControlsOnLevelEnd()
	{
		DisablePlayerControls(false);
	}

	public void ShowHideAimTarget(bool isShow)
	{
		aimTarget.SetActive(isShow);
	}

	public void setFireButton(bool value)
	{
		fireButton.SetActive(value);
	}

	public void showText(string text)
	{
		instructionLabel.enabled = true;
		instructionLabel.displayInstruction(text);
	}

	public void HideInstructionLabelText(float time)
	{
		instructionLabel.HideText(time);
	}

	/// <summary>
	/// A zombie's blow: the blood mark of its kind, turned toward the side the zombie is on (angle from the
	/// player's forward, positive to the right), shows for a second.
	/// </summary>
	public void showScratch(EnemyEnums.HitIndicatorType scratch, float angle)
	{
		GameObject mark = scratchMarks[(int)scratch];
		mark.transform.localEulerAngles = new Vector3(0f, 0f, -angle);
		mark.SetActive(true);
		CancelInvoke("hideScratch");
		Invoke("hideScratch", 1f);
	}

	void hideScratch()
	{
		for(int i = 0; i < scratchMarks.Length; i++)
		{
			scratchMarks[i].SetActive(false);
		}
	}

	public void showVenom(float angle)
	{
		venomMark.transform.localEulerAngles = new Vector3(0f, 0f, -angle);
		venomMark.SetActive(true);
		CancelInvoke("hideVenom");
		Invoke("hideVenom", 1f);
	}

	void hideVenom()
	{
		venomMark.SetActive(false);
	}

	public void enableTutorialObjectsByIndex(int index)
	{
		tutorialObjects[index].SetActive(true);
	}

	public void enableCrossHair(bool isEnable)
	{
		ufpsRefrenceTaker.crossHair.SetActive(isEnable);
	}

	public void disableHudButtons()
	{
		for(int i = 0; i < hudButtons.Length; i++)
		{
			hudButtons[i].SetActive(false);
		}
	}

	/// <summary>
	/// The tutorial is over: every control it held back is on again.
	/// </summary>
	public void enableAllTutorialControls()
	{
		for(int i = 0; i < tutorialObjects.Length; i++)
		{
			tutorialObjects[i].SetActive(true);
		}
		for(int i = 0; i < hudButtons.Length; i++)
		{
			hudButtons[i].SetActive(true);
		}
		for(int i = 0; i < ufpsRefrenceTaker.TouchList.Length; i++)
		{
			ufpsRefrenceTaker.TouchList[i].enabled = true;
		}
		enableCrossHair(true);
	}

	public void enableAutoFireTutorial()
	{
		autoFireTutorial.SetActive(true);
	}

	public void disableOpenDoorTutorial()
	{
		openDoorTutorial.SetActive(false);
	}
}
