/*
 * Runs the environment selection screen. Start registers the object with MenuManager and hides the
 * unlock-all button once everything is unlocked. If the static isAnimate flag is set, Start also
 * opens the UNLOCK_EPISODE dialog after a short delay. An environment is open once
 * totalLevelsPlayed reaches its threshold in UserPrefs.UnlockEnvLevelsCount. Selecting a locked
 * one stores the environments and the unlock button in ParameterValues, which the
 * unlock-all-episodes screen can read through getValues. The static unlockEnvironment records the
 * newly reached environment in envUnlocked, and animateUnlockEnvironment then blinks that
 * environment's lock sprite.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class EnvironmentsMenuManager : IMenuManager
{
    public GameObject unlockAllBtn;
    public List<object> ParameterValues;
    /// <summary>
    /// A value of -1 means no environment was just unlocked. It is set by unlockEnvironment and
    /// read by animateUnlockEnvironment.
    /// </summary>
    public static int envUnlocked = -1;
    public GameObject[] environments;
    /// <summary>
    /// This flag is static, so it survives scene reloads. It is read in Start and cleared by
    /// animateUnlockEnvironment.
    /// </summary>
    public static bool isAnimate = false;
    private void Start()
    {
        sendReferenceToMenuManager();

        if (UserPrefs.isUnlockAll)
        {
            unlockAllBtn.SetActive(false);
        }

        if (isAnimate)
        {
            StartCoroutine(unlockDialog());
        }


    }

    private void Update()
    {

    }

    private void sendReferenceToMenuManager()
    {
        SingeltonBase<MenuManager>.Instance.register(MenuManagerEnums.MenuManager.EnvironmentsMenuManager, this.gameObject);
    }

    public override void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn)
    {
        switch (btnName)
        {
            case ButtonNames.ButtonName.SELECT:
                {
                    // The last character of the button name is read as a 1-based digit, so "env3"
                    // gives index 2. Only one digit is read, and a name that doesn't end in a
                    // digit makes int.Parse throw.
                    int btnIndex = (int.Parse(btn.gameObject.name[btn.gameObject.name.Length - 1].ToString()) - 1);
                    // An environment is open when its threshold minus the levels played is 0 or
                    // less: a threshold of 5 with 7 played gives -2, so it opens. The -1 written
                    // on unlock keeps it open for any count of zero or more.
                    if (UserPrefs.UnlockEnvLevelsCount[btnIndex] - UserPrefs.totalLevelsPlayed <= 0 || UserPrefs.isUnlockAll)
                    {
                        UserPrefs.currentEnvironmentNo = btnIndex;
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MISSIONSSCREEN);
                    }
                    else
                    {
                        // A new list is built each time, holding the environments first and the
                        // unlock button second.
                        ParameterValues = new List<object>();
                        ParameterValues.Add(environments);
                        ParameterValues.Add(unlockAllBtn);
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.UNLOCK_ALL_EPISODES);
                    }
                    break;
                }
            case ButtonNames.ButtonName.HOME:
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                    break;
                }
            case ButtonNames.ButtonName.STORE:
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
                    break;
                }
            case ButtonNames.ButtonName.GET:
                {
                    // The rewarded flag is set before the ad is requested.
                    UnityAdsHelper.isRewardedAd = true;
                    UnityAdsHelper.ShowAd("rewardedVideoZone");
                    break;
                }
            case ButtonNames.ButtonName.RESTORE:
                {
                    SingeltonBase<GameManager>.Instance.Restore();
                    break;
                }
            case ButtonNames.ButtonName.ADDCASH:
                {
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BANKSCREEN);
                    break;
                }
            case ButtonNames.ButtonName.BUY_ALL_EPISODES:
                {
                    SingeltonBase<GameManager>.Instance.PurchasePackage(7);
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
                    // if unlock all button is pressed it disappears
                    if (UserPrefs.isUnlockAll)
                    {
                        for (int i = 0; i < environments.Length; i++)
                        {
                            // The loop runs over environments.Length but also indexes
                            // UnlockEnvLevelsCount, so that array must be at least as long.
                            UserPrefs.UnlockEnvLevelsCount[i] = -1;
                            environments[i].GetComponent<EnvironmentInfo>().setStatus();
                        }
                        unlockAllBtn.SetActive(false);
                    }
                        break;
                }
        }
    }

     

    /// <summary>
    /// Finds the first environment whose threshold equals totalLevelsPlayed exactly and is not
    /// already -1, marks it -1 and stores its index. It returns true only when the index is not 0.
    /// With thresholds [0,5,10] and 5 levels played, index 1 is marked and true is returned.
    /// Reaching index 0 still marks it but returns false and resets envUnlocked to -1. A count that
    /// skips past a threshold never matches it.
    /// </summary>
    public static bool unlockEnvironment()
    {
        bool flag = false;
        for (int i = 0; i < UserPrefs.totalEnvironments; i++)
        {
            if (UserPrefs.UnlockEnvLevelsCount[i] - UserPrefs.totalLevelsPlayed == 0 && UserPrefs.UnlockEnvLevelsCount[i] != -1)
            {
                envUnlocked = i;
                UserPrefs.UnlockEnvLevelsCount[i] = -1;
                flag = true;
                break;
            }
        }

        if (flag && envUnlocked != 0)
        {
            return true;
        }

        envUnlocked = -1;
        return false;
    }

    IEnumerator animate(GameObject lockSprite)
    {
        // The sprite blinks four times, 0.5 s on and 0.5 s off, about 4 s in all, and ends hidden.
        for (int i = 0; i < 4; ++i)
        {
            lockSprite.SetActive(true);
            yield return new WaitForSeconds(.5f);
            lockSprite.SetActive(false);
            yield return new WaitForSeconds(.5f);
        }
    }

    IEnumerator unlockDialog()
    {
        // The dialog opens 0.3 s after Start.
        yield return new WaitForSeconds(.3f);
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.UNLOCK_EPISODE);
    }


    public void animateUnlockEnvironment()
    {
        // Index 0, an out-of-range index or unlock-all skips the animation, and in those cases
        // isAnimate stays set.
        if (envUnlocked < 1 || envUnlocked >= environments.Length || UserPrefs.isUnlockAll)
            return;

        isAnimate = false;

        // The environment must have a child named "lock", or the next line dereferences null.
        Transform lockSpriteTransform = environments[envUnlocked].transform.FindChild("lock");
        StartCoroutine(animate(lockSpriteTransform.gameObject));
    }

    public List<object> getValues()
    {
        // This returns null until a locked environment has been selected.
        return ParameterValues;
    }
}
