/*
 * Registers the settings popup with MenuManager. OK goes back to the previous game state with a
 * click sound, while cancel only hides the object and leaves the game state unchanged.
 */
using UnityEngine;

public class SettingsMenuManager : IMenuManager
{
	// Use this for initialization
	void Start () 
	{
		sendReferenceToMenuManager();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.SettingsMenuManager, this.gameObject);
    }

	public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            case ButtonNames.ButtonName.OK:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());

                break;
        }
    }

    public void cancel()
    {
        this.gameObject.SetActive(false);
    }

}
