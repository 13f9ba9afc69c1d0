/*
 * Tracks the player's health and shield during a level. subtractHealth receives the new health
 * value, not the damage. While the shield is off or at level 0, that value goes to the field, to
 * UserPrefs and to the health bar, and a value of 0 or less is handled as a death. Outside story
 * mode, if a rewarded ad is ready or the player has more gold than goldToRevive, the first death
 * starts a revive: slow motion, a death sound, then the REVIVE state and the mission-end screen.
 * Otherwise the level ends and GameManager.isGameOver is set. While the shield is active, a hit
 * drains shieldfactor from the shield value instead, and SubtractShield and UseShield drain the
 * shield in their own ways.
 */
using UnityEngine;
using System.Collections;

public class HealthManager : MonoBehaviour
{

    public float health;
    public float MAX_HEALTH_VALUE = 100f;
    /// <summary>
    /// This stays 1 in the code shown, so each shielded hit removes one point.
    /// </summary>
    private float shieldfactor = 1f;
    private float shieldDamage;
    private bool medicalKitTutorialShown = false;
    private bool isReviveShown;
    private bool isHealthWarningShown;

    
    void Start()
    {
        medicalKitTutorialShown = false;
        isReviveShown = false;
        // The saved health is reset to 100 on each Start.
        UserPrefs.health = 100f;
        UserPrefs.Save();
        isHealthWarningShown = false;
    }
   
	IEnumerator WaitForDeadEffect()
	{
		// WaitForSeconds uses scaled time, so at the 0.6 time scale set before it starts, the wait
		// lasts about 1.67 real seconds.
		yield return new WaitForSeconds(1f);
		Time.timeScale = 1;
        Time.fixedDeltaTime *= Time.timeScale;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAILSOUND);
        SingeltonBase<GameManager>.Instance.SetCurrentGameState(GameManager.GameState.REVIVE);
        SingeltonBase<MenuManager>.Instance.showMissionEnd();
	}
    

    public bool isSheildActive()
    {
        if (SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildLevel != 0 && SingeltonBase<PlayerDataController>.Instance.playerData.PlayerShieldEnable)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// The argument replaces the health value; it is not subtracted from it.
    /// </summary>
    public void subtractHealth(float currenthealth)
    {
        if (SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildLevel == 0 || !SingeltonBase<PlayerDataController>.Instance.playerData.PlayerShieldEnable)
        {
            health = currenthealth;
            // The stored value is clamped at 0, but the health bar gets the raw value, which may
            // be negative.
            UserPrefs.health = health < 0 ? 0 : health;
            SingeltonBase<MenuManager>.Instance.setHealthBar(currenthealth);

            bool reviveStarted = false;
            // A revive is only offered outside story mode and before game over.
            if (health <= 0 && !ModeController.isStoryModeActive && !GameManager.isGameOver)
            {
                if (UnityAdsHelper.IsReady("rewardedVideoZone") || SingeltonBase<PlayerDataController>.Instance.playerData.getPlayerGold() > Constants.goldToRevive)
                {
                    if (!isReviveShown)
                    {
                        // Setting isStoryModeActive makes the game-over block below skip this hit.
                        // isReviveShown limits the revive to once per object, because only Start
                        // clears it.
                        ModeController.isStoryModeActive = true;
                        isReviveShown = true;
                        MissionManager.LastBullet = true;
                        Time.timeScale = .6f;
                        StartCoroutine(WaitForDeadEffect());
                        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERDEATHSOUND);
                        reviveStarted = true;
                    }
                }

            }

            // Without a revive, the first lethal hit ends the level; isGameOver stops repeat
            // handling. A revive already on its way (isStoryModeActive) is left to its screen.
            if (!reviveStarted && !ModeController.isStoryModeActive && health <= 0 && !GameManager.isGameOver)
            {
                SingeltonBase<MenuManager>.Instance.levelEnd();
                GameManager.isGameOver = true;
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERDEATHSOUND);
            }
            UserPrefs.Save();
        }
        else
        {
            // For example, a shield value of 3 absorbs three hits, and the third one disables the
            // shield.
            SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildValue -= shieldfactor;
            UserPrefs.Save();
            if (SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildValue <= 0)
            {
                SingeltonBase<PlayerDataController>.Instance.playerData.PlayerShieldEnable = false;
                SingeltonBase<MenuManager>.Instance.setShieldSprite();
                SingeltonBase<PlayerDataController>.Instance.Save();
            }
            else
            {
                SingeltonBase<MenuManager>.Instance.setShieldSprite();
            }
        }
    }
    public void SubtractShield()
    {
       
                // The amount removed shrinks as the value grows: at 4 it removes 0.25, leaving
                // 3.75. When the value reaches 0 or less while the shield is enabled, both the
                // level and the value are set to 0 and saved.
                SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildValue -= shieldfactor / SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildValue;
                UserPrefs.Save();
                if (SingeltonBase<PlayerDataController>.Instance.playerData.PlayerShieldEnable && SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildValue <= 0)
                {
                    SingeltonBase<MenuManager>.Instance.setShieldSprite();
                    SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildLevel = 0;
                    SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildValue = 0;
                    SingeltonBase<PlayerDataController>.Instance.Save();
                }
                else
                {
                    SingeltonBase<MenuManager>.Instance.setShieldSprite();
                }
            
        }
    
    public void UseShield()
    {
        if (SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildValue >=0)
        {
            // Subtracting the value times shieldfactor, which is 1, empties the shield: 5 becomes
            // 0.
            SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildValue -= SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildValue * shieldfactor;
            SingeltonBase<PlayerDataController>.Instance.Save();
            SingeltonBase<MenuManager>.Instance.setShieldSprite();

        }
    }

        
}
