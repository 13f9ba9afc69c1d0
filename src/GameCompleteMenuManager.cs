/*
 * Runs the game-complete dialog. Start registers it with MenuManager, and OK, the only button
 * handled, plays the click sound and moves GameManager to the missions screen.
 */
using UnityEngine;

public class GameCompleteMenuManager : IMenuManager {

	void Start () {
		sendReferenceToMenuManager();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.GameCompleteMenuManager, this.gameObject);
    }

    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            case ButtonNames.ButtonName.OK:
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MISSIONSSCREEN);
                    break;
                }

        }
    }
}
