/*
 * Offers a revive after death, and Start stops time and player input. WatchVideoToRevive plays a
 * rewarded ad, raises isRevivePlayer, removes the revive screen and resumes play at once. Continue
 * instead resumes time and ends the level as game over, with story mode switched off.
 */
using UnityEngine;

public class ReviveMenuManager : IMenuManager
{
    public static bool IS_REVIEW_PLAYER_SHOWN = false;
	public static bool isRevivePlayer = false;

    public UILabel goldvalue;

	// Use this for initialization
	void Start () 
	{
        // Cleared each time the screen starts, so an earlier revive does not carry over.
        isRevivePlayer = false;
        SingeltonBase<MenuManager>.Instance.DisablePlayerControls(false);
        Time.timeScale = 0f;

        goldvalue.text = " GOLD TO REVIVE";
	}

    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.ReviveMenuManager, this.gameObject);
    }

    public void WatchVideoToRevive()
    {
        UnityAdsHelper.ShowAd("rewardedVideoZone");
       isRevivePlayer = true;
       // Any object tagged ReviveScreen is destroyed before play resumes.
       if(GameObject.FindWithTag("ReviveScreen")!=null)
       {
           Destroy(GameObject.FindWithTag("ReviveScreen"));
       }
        
        Time.timeScale = 1f;
        
        SingeltonBase<MenuManager>.Instance.enablePlayerControles();
        SingeltonBase<MenuManager>.Instance.hideDeathSprite();
        MissionManager.LastBullet = false;
        gameObject.SetActive(false);
    }

    public void UseGoldToRevive()
    {
    }
    public void Continue()
    {
        Time.timeScale = 1f;
        SingeltonBase<MenuManager>.Instance.levelEnd();
        GameManager.isGameOver = true;
        ModeController.isStoryModeActive = false;
        if (GameObject.FindWithTag("ReviveScreen") != null)
        {
            Destroy(GameObject.FindWithTag("ReviveScreen"));
        }
    }


    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            
        }
    }

}
