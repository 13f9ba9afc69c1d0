/*
 * When the scene starts in the GAMEPLAY state, shows the HUD and hides the mission-end menu; in
 * any other state it changes nothing.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour {

    public GameObject HUD;
    public GameObject MissionEndMenu;
    public GameObject Loading;
    public GameObject PauseMenu;
	// Use this for initialization
	void Start ()
    {
        if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
        {
            HUD.SetActive(true);
            MissionEndMenu.SetActive(false);
        }
	}
}
