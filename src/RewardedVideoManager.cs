/*
 * Shows the rewarded cash amount and registers this object with MenuManager at Start. A cancel
 * click plays the button sound and returns to the previous game state.
 */
using UnityEngine;

public class RewardedVideoManager : IMenuManager {

    public UILabel rewardedCashLabel;
    
	// Use this for initialization
	void Start () {
        rewardedCashLabel.text = Constants.rewardedCashAmount.ToString();
        sendReferenceToMenuManager();
    }

    void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.RewardedVideoManager, this.gameObject);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

	public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
		// Only CANCEL is handled, and any other button name does nothing.
		switch (btnName)
        {
            case ButtonNames.ButtonName.CANCEL:
                {
                    // The target state comes from GetPreviousGameState, not a fixed menu.
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
                    break;
                }
        }
	}
}
