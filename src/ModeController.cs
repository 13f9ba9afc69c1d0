/*
 * Sets up a mission scene and serves shared scene objects to other components. Awake copies the
 * no-reload boost from saved player data, resets static per-mission state, and switches the skybox
 * to the night material for indoor levels. Other components then ask it for the player, the
 * target, pooled bullets and blood effects, camera shake messages, and a timed glow effect.
 */
using UnityEngine;

public class ModeController : MonoBehaviour
{
    /// <summary>
    /// Indexed by mission number minus one, so mission 1 reads element 0.
    /// </summary>
    public bool[] isNightMode;
    /// <summary>
    /// Static values outlive a scene load, so Awake sets this back to 0 for each mission.
    /// </summary>
    public static int HIGH_VALUE_TARGET_COUNT = 0;
    public Material nightMode;
    public static bool isStoryModeActive;
    public GameObject ThirdShooter;
    public GameObject FirstShooter;
    public GameObject enemyBullet;
    public GameObject bloodEffect;
    public GameObject bloodEffectHeadShot;
    public GameObject FirstPersonTarget;
    public GameObject ThirdPersonTarget;
    public GameObject FirstPersonAimSprite;
    bool isThirdActivated = false;
    public GUIText missionText;
    public GameObject MiniMapCamera;
    public static bool levelCompleteMenu = true;
    GameObject player;
    public GameObject playerTarget1;
    public vp_FPPlayerEventHandler PlayerEventHandler;
    public vp_Message<float> CameraGroundStomp;
    public GameObject playerTargetPoint;
    public static bool isNoReloadBoost = false;
    public GlowEffect glowEffect;
    public bool isOutDoor;
    void Awake()
    {
        if (SingeltonBase<PlayerDataController>.Instance)
        {
            PlayerData playerData = SingeltonBase<PlayerDataController>.Instance.playerData;
            // This is read only when the data controller exists; otherwise the static keeps its
            // last value.
            isNoReloadBoost = playerData.isNoReload;
        }
        PlayerEventHandler = FindObjectOfType(typeof(vp_FPPlayerEventHandler)) as vp_FPPlayerEventHandler;
        MissionManager.LastBullet = false;
        HIGH_VALUE_TARGET_COUNT = 0;
        if (UserPrefs.currentMissionNo > 3)
        {
            UserPrefs.isTutorialCompleted = true;
        }

        if (!isOutDoor)
        {         
                RenderSettings.skybox = nightMode;
                Constants.IS_360_ROTATION_CASE = false;
       
        }
        
        glowEffect = FindObjectOfType(typeof(GlowEffect)) as GlowEffect;
        GameManager.isGameComplete = false;
    }

    public void StompMessage()
    {
        // Sends a small stomp of 0.025 through the event handler found in Awake; sendWaveMessage
        // sends a stronger 0.3 bomb shake.
        PlayerEventHandler.CameraGroundStomp.Send(0.025f);
    }
    
    public void sendWaveMessage()
    {
        PlayerEventHandler.CameraBombShake.Send(0.3f);

    }

    public void showGlowEffect()
    {
        // The glow turns on after 1 second and off 4 seconds later, so it ends 5 seconds after
        // this call.
        Invoke("waitToShowGlowEffect", 1.0f);
    }

    void waitToShowGlowEffect()
    {
        glowEffect.enabled = true;
        Invoke("disableGlowEffect", 4.0f);
    }
    void disableGlowEffect()
    {
        glowEffect.enabled = false;
    }

    public bool isNightModeLevel()
    {
        return isNightMode[UserPrefs.currentMissionNo-1];
    }
    void Start()
    {
        // Puts game speed back to normal at scene start, in case timeScale was left at another
        // value.
        Time.timeScale = 1f;

    }

    public GameObject getActivePlayer()
    {
        // The tagged player is looked up once and cached. A destroyed cached object compares equal
        // to null in Unity, so in that case it is searched for again.
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }
        return player;
    }

    public GameObject getPlayerTarget()
    {
        if (playerTargetPoint == null)
        {
            playerTargetPoint = GameObject.FindGameObjectWithTag("Target");
        }
        return playerTargetPoint;
    }

    public GameObject getActiveTargetPlayer1()
    {
        return playerTarget1;
    }

    public void MovePlayer()
    {
        // Moves the first-person shooter to local x -83 at constant speed over 4 seconds after a
        // 3-second delay, then calls Rotate on this object.
        iTween.MoveTo(FirstShooter, iTween.Hash("x", -83, "delay", 3, "time", 4f, "isLocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "Rotate", "oncompletetarget", this.gameObject));
    }

    void Rotate()
    {
        
    }

    public void setMissionTotalKills(int count)
    {
        if (missionText != null)
        {
            missionText.text = "Enemies :" + count;
        }
    }

    public GameObject getEnemyBullet()
    {
        // Bullets and blood effects come from the object pool, looked up by prefab name.
        return ObjectPoolNew.instance.GetObjectForType(enemyBullet.name, false, new Vector3(0f, 0f, 0f));
        
    }

    public GameObject getBloodEffect(float distance)
    {
        return ObjectPoolNew.instance.GetObjectForType(bloodEffectHeadShot.name, false, new Vector3(0f, 0f, 0f));
          
    }

    public GameObject getBloodEffect(float distance, Vector3 position,bool isHeadShot)
    {
           
        // Head shots get their own effect, placed at the hit position.
        if (isHeadShot)
        {
            return ObjectPoolNew.instance.GetObjectForType(bloodEffectHeadShot.name, false, position);
        }
        else
        {
            return ObjectPoolNew.instance.GetObjectForType(bloodEffect.name, false, position);
        }

    }

    void SwapControls()
    {
        // Turns the current shooter off before turning the other on, so only one is active at a
        // time.
        if (isThirdActivated)
        {
            isThirdActivated = false;
            ThirdShooter.SetActive(false);
            FirstShooter.SetActive(true);
            
        }
        else
        {
            isThirdActivated = true;
            FirstShooter.SetActive(false);
            ThirdShooter.SetActive(true);
            
        }
    }

    void OnGUI()
    {
    }
}
