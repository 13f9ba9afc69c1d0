/*
 * Runs the rate-us prompt in two steps. OK swaps the first panel for the second, and a star button
 * fills that many stars one by one before opening the store page. Opening the page marks the game
 * as rated, submits an achievement and loads the menus scene. CANCEL loads the menus scene without
 * rating.
 */
using UnityEngine;
using System.Collections;

public class RateUsMenuManager : IMenuManager
{
    public GameObject step1UI;
    public GameObject step2UI;
    public UISprite[] startsList;
    public UIImageButton rateBtn;
    /// <summary>
    /// Count is how many stars are filled so far. TotaCount is how many to fill: 5 unless a star
    /// button sets it.
    /// </summary>
    int Count;
    int TotaCount = 5;
    // Use this for initialization
    void Start()
    {
        if (step1UI)
        {
            step1UI.SetActive(true);
            step2UI.SetActive(false);
        }
        sendReferenceToMenuManager();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.RateUsMenuManager, this.gameObject);
    }

    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            case ButtonNames.ButtonName.RATEUS:
                 RateUs();
                break;
            case ButtonNames.ButtonName.RATE_US_BY_STARS:
                if (startsList!=null&&startsList.Length>0)
                {
                    // The star button's object name must be its star count. For example, a button
                    // named 4 fills stars 0 to 3, so startsList needs at least that many entries.
                    TotaCount = int.Parse(btn.transform.name);
                    rateUsanimation();
                }
                else
                {
                    RateUs();
                }
                break;
            case ButtonNames.ButtonName.CANCEL:
                Application.LoadLevelAsync("MenusScene");
                Time.timeScale = 1f;
                break; 
            case ButtonNames.ButtonName.OK:
                if (step1UI)
                {
                    step1UI.SetActive(false);
                    step2UI.SetActive(true);
                }
                break;
        }

    }

     public void rateUsanimation()
     {
         // Each call fills one star and schedules the next, and RateUs runs once Count reaches
         // TotaCount. Count is never reset, so a later tap fills only the remaining gap.
         if (Count<TotaCount)
         {
             startsList[Count].spriteName = "filled-star";
             Count++;
             StartCoroutine(waitAndCall());
         }
         else
         {
              RateUs();
         }
     }
    IEnumerator waitAndCall()
     {
        // Waits 0.1 s of real time, so the animation still runs while Time.timeScale is 0.
        float pauseEndTime = Time.realtimeSinceStartup + 0.1f;
        while (Time.realtimeSinceStartup < pauseEndTime)
        {
            yield return 0;
        }
          rateUsanimation();
     }

     private void RateUs()
     {
		 // The build flag chooses between an app-store link and a web store page.
		 if(UserPrefs.isAmazonBuild == true)
		 {
			 Application.OpenURL("amzn://apps/android?p=com.brilaro.zombies.rivalry");
		 }
		 else
		 {
        	 Application.OpenURL("https://play.google.com/store/apps/details?id=com.brilaro.zombies.rivalry");
		 }
		 UserPrefs.isRatesUS = true;
         SingeltonBase<GameManager>.Instance.SubmitAchievement();
         // Destroys the screen, then frees unused assets before loading the menus scene; time runs
         // again, as the screen may have opened over a paused game.
         Destroy(this.gameObject);
         Resources.UnloadUnusedAssets();
         Time.timeScale = 1;
         Application.LoadLevelAsync("MenusScene");
     }

     private void sendRateUsCall()
     {
         Debug.Log("sendRateUsCall");
     }
}
