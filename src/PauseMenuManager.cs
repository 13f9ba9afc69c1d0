/*
 * Runs the in-game pause menu. Each time its object is enabled it takes away player control, stops
 * time and plays the open tween. Resuming, by button or by the Resume method, restores control and
 * time, reverses the tween and hides the object after a short wait. Abort and Exit save progress
 * and load the menus scene, while Settings and SettingsDeactive swap between the two panels.
 */
using UnityEngine;
using System.Collections;
using TapjoyUnity;

public class PauseMenuManager : IMenuManager 
{
    public TweenScale tweenScale;
    public GameObject settingsScreen;
    public GameObject pauseScreen;
    public GameObject tutorial;

    /// <summary>
    /// This uses OnEnable rather than Start because the menu is shown again by reactivating the
    /// same object, and Start runs only once.
    /// </summary>
    void OnEnable()
    {
        SingeltonBase<MenuManager>.Instance.DisablePlayerControls(false);
        Time.timeScale = 0f;
        tweenScale.Play();
    }

    void Start()
    {
    }

	private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.PauseMenuManager, this.gameObject);
    }

    /// <summary>
    /// Input function
    /// </summary>
	public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
	{
		switch (btnName)
		{
			case ButtonNames.ButtonName.RESUME:
                SingeltonBase<MenuManager>.Instance.enablePlayerControles();
                Time.timeScale = 1f;
                tweenScale.PlayReverse();
                // The time scale must be 1 before this starts, because WaitForSeconds uses scaled
                // time and would never end at 0.
                StartCoroutine(waitToHideSubScreen());
                break;
			case ButtonNames.ButtonName.ABORT:
                SingeltonBase<MenuManager>.Instance.ShowLoading();
                // An equipped shield is refilled to 100 when leaving the mission.
                if (UserPrefs.currentShieldType != (int)MissionScreenStatus.ShieldTypes.SHIELD_NONE)
                {
                    UserPrefs.shield = 100;
                }
                UserPrefs.isMissionCompleted = false;
                // Leaving early adds every head shot as a skull, rounded down, rather than half of
                // them.
                UserPrefs.totalSkulls += Mathf.FloorToInt(MissionManager.headShots);
                UserPrefs.Save();

                Application.LoadLevelAsync("MenusScene");
                Time.timeScale = 1f;

                // During mission 1 with the tutorial unfinished, the tutorial is sent back to its
                // main-menu play step.
                if (UserPrefs.currentMissionNo == 1 && TutorialController.instance.currentState != TutorialController.TutorialState.DONE)
                {
                    TutorialController.instance.currentState = TutorialController.TutorialState.MAIN_MENU_PLAY;
                }
                
                break;
		}
	}

    IEnumerator waitToHideSubScreen()
    {
        yield return new WaitForSeconds(0.2f);
        this.gameObject.SetActive(false);
    }

    public void Resume()
    {
        SingeltonBase<MenuManager>.Instance.enablePlayerControles();
        Time.timeScale = 1f;
        tweenScale.PlayReverse();
        StartCoroutine(waitToHideSubScreen());
    }

    void OnDisable()
    {
        // Disabling the menu by any route while still in GAMEPLAY restores controls and time. In
        // other states both are left as they are.
        if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            SingeltonBase<MenuManager>.Instance.enablePlayerControles();
            Time.timeScale = 1f;
        }
    }

    public void Exit()
    {
        // Does the same steps as ABORT, but restores time first and also saves player data.
        Time.timeScale = 1f;
        SingeltonBase<MenuManager>.Instance.ShowLoading();
        if (UserPrefs.currentShieldType != (int)MissionScreenStatus.ShieldTypes.SHIELD_NONE)
        {
            UserPrefs.shield = 100;
        }

        UserPrefs.isMissionCompleted = false;
        UserPrefs.totalSkulls += Mathf.FloorToInt(MissionManager.headShots);
        UserPrefs.Save();

        Application.LoadLevelAsync("MenusScene");
        if (UserPrefs.currentMissionNo == 1 && TutorialController.instance.currentState != TutorialController.TutorialState.DONE)
        {
            TutorialController.instance.currentState = TutorialController.TutorialState.MAIN_MENU_PLAY;
        }
        SingeltonBase<PlayerDataController>.Instance.Save();
    }
    public void Settings()
    {
        settingsScreen.SetActive(true);
        pauseScreen.SetActive(false);
    }
    public void SettingsDeactive()
    {
        settingsScreen.SetActive(false);
        pauseScreen.SetActive(true);
    }
}
