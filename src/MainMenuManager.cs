/*
 * Drives the main menu. Start shows the androidPanel when this object is tagged MainMenu and
 * registers with MenuManager. Update cycles the background through two timed phases.
 * onClickFunction routes taps only while the game is in MAINMENU. The social buttons set a
 * UserPrefs flag, submit achievements and open an external link, and playMissionDirectly equips
 * the first selected weapon and loads a fixed mission.
 */
using UnityEngine;


public class MainMenuManager : IMenuManager {

	private float time = 0;
	private float mainTimer = 0;
	private bool animated = false;
	private float speed;
	private float rotationFactor;
	private int count;
	public UISprite background;
	/// <summary>
	/// Reference time for the background cycle; the next phase begins glowTime or glowDuration
	/// seconds after it.
	/// </summary>
	private float time_;
	private bool isGlowing = false;

	/// <summary>
	/// With glowDuration at -1, a glow started at time T (time_ = T + 2) ends at T + 1. After that,
	/// the next glow starts 1.55 s after the off step (0.05 + 1.5).
	/// </summary>
	float glowTime = 1.5f;
	float glowDuration = -1.0f;

	void Start ()
	{
		// The first glow therefore starts 2.5 s after Start: a 1 s offset plus glowTime.
		time_ = Time.time + 1;
		if(this.gameObject.tag == "MainMenu")
		{
			// GameObject.Find only returns active objects, so androidPanel must already be active
			// in the scene or this call throws.
			GameObject.Find("androidPanel").SetActive(true);
			
		}
		sendReferenceToMenuManager();
	}
	void Update ()
	{
		if (Time.time >= time_ + glowTime && isGlowing == false)
		{
			// Both phases call MakePixelPerfect; isGlowing decides which timing check applies
			// next.
			background.MakePixelPerfect();
			isGlowing = true;
			time_ = Time.time + 2.0f;
		}
		else if (Time.time >= time_ + glowDuration && isGlowing == true)
		{
			background.MakePixelPerfect();
			isGlowing = false;
			time_ = Time.time + 0.05f;
		}
	}
	private void sendReferenceToMenuManager() 
   {
		SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.MainMenuManager, this.gameObject);
   }
   public void ShowFacebook()
	  {
	  		// The flag is set before SubmitAchievement runs and before OpenURL leaves the app.
	  		UserPrefs.isFbFan = true;
		   SingeltonBase<GameManager>.Instance.SubmitAchievement();
		  
		  Application.OpenURL("http://www.facebook.com/000000000000000");
	  }
	public void ShowTwitter()
	  {
		  UserPrefs.isTwitterAnnouncer = true;
		   SingeltonBase<GameManager>.Instance.SubmitAchievement();
		  
		  Application.OpenURL("http://www.twitter.com/Brilaro");
	  }
	public void MoreGames()
	  {
	  		// isAmazonBuild picks the store-specific URI scheme used for the more-games link.
	  		if(UserPrefs.isAmazonBuild)
				Application.OpenURL("amzn://apps/android?s=com.brilaro");
				
		   else
		  Application.OpenURL("market://search?q=brilaro");
	  }

	 public override void onClickFunction(ButtonNames.ButtonName btnName,GameObject btn) 
	{
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState()== GameManager.GameState.MAINMENU)
		{
			switch(btnName) 
			{
			case ButtonNames.ButtonName.ACHIEVEMENT:
			// On builds where isAmazonBuild is false, GoogleSignIn is requested before
			// achievements are shown; the leaderboard case below follows the same pattern.
			if(!UserPrefs.isAmazonBuild)
			{
				SingeltonBase<GameManager>.Instance.GoogleSignIn();
			}
			SingeltonBase<GameManager>.Instance.ShowAchievements();
			break;
			case ButtonNames.ButtonName.FACEBOOK:
			ShowFacebook();
			break;
			case ButtonNames.ButtonName.LEADERBOARD:
			if(!UserPrefs.isAmazonBuild)
			{
				SingeltonBase<GameManager>.Instance.GoogleSignIn();
			}
			SingeltonBase<GameManager>.Instance.ShowLeaderBoard();
				break ;
			case ButtonNames.ButtonName.MOREGAMES:
				MoreGames();
			break ;
			case ButtonNames.ButtonName.TWITTER:
			ShowTwitter();
				break;			
			case  ButtonNames.ButtonName.SETTINGS:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.SETTINGS);
			break;
            case ButtonNames.ButtonName.ADDCASH:
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKSCREEN);
                break;
			case  ButtonNames.ButtonName.MISSIONS:
				break;

			case  ButtonNames.ButtonName.STORE:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
				break;
			case ButtonNames.ButtonName.FREECASH:
				UnityAdsHelper.isRewardedAd = true;
				UnityAdsHelper.ShowAd("rewardedVideoZone");
				break;
			}
		}
	}
	public void playMissionDirectly()
    {
        // Same weapon activation as the missions screen's Play button: one-based
        // selectedWeapons[0] maps to zero-based weaponsList.
        WeaponController.currentWeaponId = UserPrefs.selectedWeapons[0] - 1;
        for (int i = 0; i < WeaponController.weaponsList.Length; i++)
        {
            if (i + 1 == UserPrefs.selectedWeapons[0])
            {
                WeaponController.weaponsList[i].Active = true;
            }
            else
            {
                WeaponController.weaponsList[i].Active = false;
            }
        }
        // The mission is fixed at 3 here, bypassing the missions screen's unlock and energy
        // checks; the environment number is left as it is.
        UserPrefs.currentMissionNo = 3;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
    }
}
