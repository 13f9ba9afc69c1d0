/*
 * Runs the episode-unlocked dialog. Start registers it with MenuManager. OK first asks MenuManager
 * to play the episode unlock animation and then returns GameManager to the state that was active
 * before the dialog, with the click sound.
 */
using UnityEngine;

public class EpisodeUnlockMenumanager : IMenuManager {

	// Use this for initialization
	void Start () {
        sendReferenceToMenuManager();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.EpisodeUnlockMenuManager, this.gameObject);
    }

    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            case ButtonNames.ButtonName.OK:
                {
                    SingeltonBase<MenuManager>.Instance.ShowEpisodeUnlockAnim();
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
                    break;
                }

        }
    }
}
