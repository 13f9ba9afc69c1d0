/*
 * Keeps the current tutorial step in a static instance that survives scene loads; Start loads it
 * from saved player data, or forces DONE when the tutorial is disabled.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {

	public TutorialState currentState;
	public static TutorialController instance;
	public bool isTutorialEnabled = true;

	void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start() {
		// The saved int maps to members by position, so reordering or inserting states changes
		// what saved values mean.
		currentState = (TutorialState) PlayerDataController.Instance.playerData.tutorialState;
		if(!isTutorialEnabled){
			currentState = TutorialState.DONE;
		}
	}

	public enum TutorialState{

		MAIN_MENU_PLAY,
		GAME_PLAY_LOOK_AROUND,
		GAME_PLAY_MOVE_AROUND,
		SHOOTING_STEP,
		DIRECTIONAL_ARROW_STEP,
		HEALTH_KIT_STEP,
		GRENADE_STEP,
		RELOAD_STEP,
		SHEILD_STEP,
		WEAPON_SCREEN_STEP,
		GUN_SELECTION_STEP,
		GUN_BUY_STEP,
		GUN_BUY_CONFIRM_STEP,
		GUN_UPGRADE_STEP,
		MISSION_ACCEPT,
		INVENTRY_FIGHT,
		EQUIP_GUN_STEP,
		WEAPON_BACK_STEP,
		MISSION_2_STEP,
		DONE,
		BUY_BULLETS,
        OPEN_PAUSE_MENU,
        OPEN_SETTINGS,
        SET_AUTO_FIRE,
        EXIT_SETTINGS,
        EXIT_PAUSE,
        OPEN_DOOR,
	}
}
