/*
 * Shows the mission-failed result. On Start it scores the run from MissionManager's hit counts,
 * adds the cash, XP and skulls to the saved totals, registers with MenuManager, and freezes the
 * game by setting Time.timeScale to 0. Button clicks then leave the screen. Each click path that
 * loads a scene sets the time scale back to 1, so the next scene does not start paused.
 */
using UnityEngine;
using System;

public class MissionFailMenuManager : IMenuManager
{
    /// <summary>
    /// Run rewards are computed once in Start. xp stays 0 when there were no hits.
    /// </summary>
    private int xp;
    private int accuracy;
    private int skils;
    private int cash;

    public GameObject skipLabel;
    public UILabel reasonLabel;
    public GameObject accuracyLabel;
    public GameObject cashLabel;
    public GameObject objectiveLabel;
    public GameObject skillLabel;

    void Start()
    {
        GameManager.isGameOver = true;
        // Mission 1 always scores as a full record: hits and shots are forced to 10, and accuracy
        // is forced to 100 below.
        if (UserPrefs.currentMissionNo == 1)
        {
            MissionManager.totalHits = 10f;
            MissionManager.totalShots = 10f;
        }
        if (MissionManager.totalHits != 0)
        {
            // Head shots count 75 points and other hits count 50, averaged over all hits. For
            // example, 4 head shots out of 10 hits give 4*75/10 + 6*50/10 = 30 + 30 = 60.
            accuracy = Mathf.RoundToInt((((MissionManager.headShots) * 75) / MissionManager.totalHits) + ((MissionManager.totalHits - MissionManager.headShots) * 50 / MissionManager.totalHits));
            if (accuracy > 100 || UserPrefs.currentMissionNo == 1)
            {
                accuracy = 100;
            }
            // With that 60 and 4 head shots, xp = 60 + 10 + 8 = 78. The same xp is also added to
            // the mission's base cash.
            xp = Mathf.RoundToInt(accuracy + 10 + (MissionManager.headShots * 2));
            cash = (MissionManager.mission[UserPrefs.currentMissionNo - 1].cashToEarn) + xp;
        }
        else
        {
            // With no hits, the reward is only the mission's base cash. The mission list is read
            // at the 1-based mission number minus one.
            cash = MissionManager.mission[UserPrefs.currentMissionNo - 1].cashToEarn;
        }
        skils = UnityEngine.Random.Range(0, 100);

        // A run with a shield equipped leaves the saved shield refilled to 100.
        if (UserPrefs.currentShieldType != (int)MissionScreenStatus.ShieldTypes.SHIELD_NONE)
        {
            UserPrefs.shield = 100;
            UserPrefs.Save();
        }

        startLabelCounter(accuracyLabel, accuracy);
        startLabelCounter(cashLabel, cash);
        startLabelCounter(objectiveLabel, 0);
        startLabelCounter(skillLabel, skils);
        saveTotalValues();
        sendReferenceToMenuManager();
        // Player input is taken away and game time stops while the result screen is up.
        SingeltonBase<MenuManager>.Instance.DisablePlayerControls(false);
        Time.timeScale = 0f;
    }

    private void saveTotalValues()
    {
        UserPrefs.totalCash += cash;
        UserPrefs.totalXp += xp;
        // Skulls are half the head shots rounded down, so 5 head shots add 2.
        UserPrefs.totalSkulls += Mathf.FloorToInt((MissionManager.headShots / 2));
        UserPrefs.Save();
    }

    private void startLabelCounter(GameObject label, float value)
    {
    }

    void Update()
    {
    }

    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.MissionFailMenuManager, this.gameObject);
    }

    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            case ButtonNames.ButtonName.NEXT:
                // The skip button's label decides the action. Only the exact text NEXT returns to
                // the menus and marks the mission completed; any other label opens the
                // unlock-mission state.
                string buttonName = skipLabel.GetComponent<UILabel>().text;
                if (buttonName == "NEXT")
                {
                    Application.LoadLevelAsync("MenusScene");
                    Time.timeScale = 1f;
                    UserPrefs.isMissionCompleted = true;
                }
                else
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.UNLOCKMISSION);
                }
                break;
            case ButtonNames.ButtonName.OK:
                Application.LoadLevelAsync("MenusScene");
                Time.timeScale = 1f;
                break;
            case ButtonNames.ButtonName.RETRY:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
                // Reloads the current scene to restart the mission, after switching the game state
                // to gameplay.
                Application.LoadLevel(Application.loadedLevel);
                Time.timeScale = 1f;
                break;
            case ButtonNames.ButtonName.BUYPACKAGE:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYPACKAGE);
                break;
        }

    }

}
