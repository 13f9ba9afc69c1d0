/*
 * Shows the mission briefing before play. Start writes the current mission's description into the
 * label, starts the typewriter on it, hides the tap prompt for a second and registers with
 * MenuManager. A TAP starts gameplay only after that delay has passed; it then enables player
 * controls and unfreezes the timer.
 */
using UnityEngine;

public class MissionStartMenuManager : IMenuManager 
{
	
    public UILabel label;
    /// <summary>
    /// Set by enableButton. Taps that arrive while it is false are ignored.
    /// </summary>
    bool isButtonEnabled = false;
    public GameObject tapToContnue;
    public TypeWriterScript labelWriter;
void Start()
{
    if (label)
    {
        label.text = MissionManager.currentMission.missionInfo.missionDescription;
        labelWriter.enabled = true;
        labelWriter.displayInstruction(MissionManager.currentMission.missionInfo.missionDescription);
    }
    if (tapToContnue)
    {
        tapToContnue.SetActive(false);
        // Reveals the tap prompt and allows taps after one second. Without a tap prompt object
        // this never runs, so TAP stays ignored.
        Invoke("enableButton", 1.0f);
    }
    sendReferenceToMenuManager();
}

private void sendReferenceToMenuManager()
{
	SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.MissionStartMenuManager, this.gameObject);
}

void enableButton()
{
    isButtonEnabled = true;
    tapToContnue.SetActive(true);
}

public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
{
	switch (btnName)
    {
		case ButtonNames.ButtonName.TAP: //TAP
            if (isButtonEnabled)
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
                SingeltonBase<MenuManager>.Instance.enablePlayerControles();
                if (UserPrefs.currentMissionNo == 1 && UserPrefs.currentEnvironmentNo == MissionControler.ENVIRONMNET_ID.DUST_DAY.GetHashCode())
                {
                }
                else if (UserPrefs.currentMissionNo == 2 && UserPrefs.currentEnvironmentNo == MissionControler.ENVIRONMNET_ID.DUST_DAY.GetHashCode())
                {
                }

                TimerControl.isTimeFroozen = false;
            }
            break;
	}
}
}
