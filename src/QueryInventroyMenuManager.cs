/*
 * Registers this popup with MenuManager on Start. On OK it returns the game to whatever state was
 * active before, with a button-click sound, so the popup works from any screen.
 */
using UnityEngine;

public class QueryInventroyMenuManager : IMenuManager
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
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.QueryInventroyMenuManager, this.gameObject);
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

}
