/*
 * Runs the gun-swap tutorial step: enabling it raises the button's draw depth and switches HUD
 * touch colliders off and on by index; the button click restores the ones switched off, hides the
 * step, starts zombies if a MiniMission exists and saves that the swap step was shown.
 */
using UnityEngine;

public class GunswapTutorial : MonoBehaviour {
	public UISprite button;
	public int buttonDepth;
	public int[] disabledBoxCollidersid;
	public int[] enableBoxCollidersid;
	public HudMenuManager hudMenuManager;
	public bool isActive;

	void OnEnable () {
		if(button){
			button.depth = buttonDepth;
		}
		isActive = true;
		if(hudMenuManager){
			for(int i = 0; i < disabledBoxCollidersid.Length; i++){
				hudMenuManager.ufpsRefrenceTaker.TouchList[disabledBoxCollidersid[i]].enabled = false;
			}
			for(int i = 0; i < enableBoxCollidersid.Length; i++){
				hudMenuManager.ufpsRefrenceTaker.TouchList[enableBoxCollidersid[i]].enabled = true;
			}
		}
	}

	public void onClickButton() {
		isActive = false;
		for(int i = 0; i < disabledBoxCollidersid.Length; i++){
			// Colliders turned on in OnEnable are left on.
			hudMenuManager.ufpsRefrenceTaker.TouchList[disabledBoxCollidersid[i]].enabled = true;
		}
		gameObject.SetActive(false);
	

		MiniMission mission = FindObjectOfType(typeof(MiniMission)) as MiniMission;
		if(mission) mission.startMovingZombies();

		PlayerDataController.Instance.playerData.isGunSwape = true;
		PlayerDataController.Instance.Save();
	}
}
