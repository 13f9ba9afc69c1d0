/*
 * Controls one tutorial step object: when enabled, if the shared TutorialController state is
 * listed in states, it highlights its button, and it switches HUD touch colliders. The step ends
 * either on a tap on a collider named TutorialTouch or through onClickButton; both set the shared
 * state to nextState before enabling nextTutorialGameObject, whose own OnEnable then checks that
 * new state. Steps thus chain through object links and the shared state.
 */
using UnityEngine;


public class TutorialHelperScript : MonoBehaviour {

	public GameObject backCollider;
	public GameObject item2;
	public UISprite button;
	public UISprite button1;
	public UILabel buttonLabel;
	public int buttonDepth;
	public TutorialController.TutorialState[] states;
	public TutorialController.TutorialState nextState;
	public GameObject nextTutorialGameObject;
	public int[] disabledBoxCollidersid;
	public int[] enableBoxCollidersid;
	public bool isOnTouchDisable;
	public Camera camera;
	public BoxCollider TouchBoxCollider;
	public bool reverseDisableState;
	public HudMenuManager hudMenuManager;
	bool isDeactivated;
	public bool isEnableControl;
	public bool disableHudButtons;
	public bool isEnableHudButtons;
	public float timeToTakeAction = 0.1f;
	public bool isEnableZombies = false;

	void OnEnable () {
		// A helper already clicked through, or any helper once the tutorial is DONE, turns itself
		// off at once.
		if(isDeactivated || TutorialController.instance.currentState == TutorialController.TutorialState.DONE){
			gameObject.SetActive(false);
			return;
		}
		GAManager.Instance.LogDesignEvent("Tutorial:"+TutorialController.instance.currentState);

		if(TutorialController.instance.currentState == TutorialController.TutorialState.GUN_SELECTION_STEP)
		{
			// At the gun-selection step, gun 2 is reset to LOCKED and its gold price is passed to
			// setPlayerGold, but only when it was not already locked.
			if(PlayerDataController.Instance.playerData.GunsList[2].gunState != PlayerDataController.GUN_STATE.LOCKED)
			{
				PlayerDataController.Instance.playerData.GunsList[2].gunState = PlayerDataController.GUN_STATE.LOCKED;
				PlayerDataController.Instance.playerData.setPlayerGold(PlayerDataController.Instance.playerData.GunsList[2].priceGold);
			}
		}

		for(int i= 0; i < states.Length; i++){
			if(states[i] == TutorialController.instance.currentState){
				backCollider.SetActive(true);
				if(item2){
					item2.SetActive(true);
				}
				if(button){
					button.depth = buttonDepth;
				}
				if(buttonLabel){
					// Labels sit one depth above the button, so a buttonDepth of 10 gives 11.
					buttonLabel.depth = buttonDepth+1;
				}
				if(button1){
					button1.depth = buttonDepth+1;
				}
			}
		}

        if (TouchBoxCollider)
		{
			// Re-enabled through a zero-delay Invoke, which runs on a later frame rather than
			// inside this call.
			TouchBoxCollider.enabled = false;
			Invoke( "enableTouch", 0f );
		}
		if(hudMenuManager){
			for(int i = 0; i < disabledBoxCollidersid.Length; i++){
				// Ids index TouchList; each one is skipped when the reference taker is missing.
				if(hudMenuManager.ufpsRefrenceTaker){
					hudMenuManager.ufpsRefrenceTaker.TouchList[disabledBoxCollidersid[i]].enabled = false;
				}
			}
			for(int i = 0; i < enableBoxCollidersid.Length; i++){
				if(hudMenuManager.ufpsRefrenceTaker){
					hudMenuManager.ufpsRefrenceTaker.TouchList[enableBoxCollidersid[i]].enabled = true;
				}
			}
			if(isEnableControl){
				hudMenuManager.enableTutorialObjectsByIndex(0);
				hudMenuManager.enableCrossHair( true );
			}
			if(disableHudButtons){
				hudMenuManager.disableHudButtons();
			}
		}
	}
	
	void enableTouch()
	{
		TouchBoxCollider.enabled = true;
	}

	void Update() {
		// Each frame in touch mode, a press is raycast from the camera; the editor reads the left
		// mouse button, devices read the first touch's Began phase. Clearing the flag first makes
		// a hit advance only once.
		if(isOnTouchDisable){
			if(Application.isEditor) {
				if(Input.GetMouseButtonDown(0)){
					RaycastHit hit = new RaycastHit(); 
					Ray ray = camera.ScreenPointToRay(Input.mousePosition);
					if(Physics.Raycast(ray, out hit))
					{
						if(hit.collider.name.Equals("TutorialTouch")){
							isOnTouchDisable = false;
							manageNextTutorialStepInGamePlay();
						}
					}
				}
			}else{
				if(Input.touchCount > 0){
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						Ray ray = camera.ScreenPointToRay(Input.GetTouch(0).position);
						RaycastHit hit = new RaycastHit(); 
						if(Physics.Raycast(ray, out hit))
						{
							if(hit.collider.name.Equals("TutorialTouch")){
								isOnTouchDisable = false;
								manageNextTutorialStepInGamePlay();
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets the shared state at once but shows the next step only after timeToTakeAction seconds.
	/// </summary>
	void manageNextTutorialStepInGamePlay(){

		// With isEnableZombies, startMovingZombies is called here and again in activeNextStep.
		if(isEnableZombies) { 
			MiniMission mission = FindObjectOfType(typeof(MiniMission)) as MiniMission;
			if(mission) mission.startMovingZombies();
		}
		TutorialController.instance.currentState = nextState;
		backCollider.SetActive(false);
		if(item2){
			item2.SetActive(false);
		}

		if(reverseDisableState){
			for(int i = 0; i < disabledBoxCollidersid.Length; i++){
				hudMenuManager.ufpsRefrenceTaker.TouchList[disabledBoxCollidersid[i]].enabled = true;
			}
		}
		Invoke("activeNextStep", timeToTakeAction);
	}

	void activeNextStep(){
		if(isEnableZombies) { 
			MiniMission mission = FindObjectOfType(typeof(MiniMission)) as MiniMission;
			if(mission) mission.startMovingZombies();
		}
		// Its OnEnable sees nextState, which the caller has already stored.
		if(nextTutorialGameObject){
			nextTutorialGameObject.SetActive(true);
		}
		gameObject.SetActive(false);

		if(isEnableHudButtons){
			hudMenuManager.enableAllTutorialControls();
		}
	}

	public void onClickButton() {
		// isDeactivated limits each helper to one click; unlike the tap path, this one shows the
		// next step without delay.
		if(TutorialController.instance == null || isDeactivated || TutorialController.instance.currentState == TutorialController.TutorialState.DONE){
			return;
		}
		isDeactivated = true;
		TutorialController.instance.currentState = nextState;
		backCollider.SetActive(false);
		if(item2){
			item2.SetActive(false);
		}
		activeNextStep();

		// This runs after the object is deactivated; SetActive(false) does not stop the method.
		if(reverseDisableState){
			for(int i = 0; i < disabledBoxCollidersid.Length; i++){
				hudMenuManager.ufpsRefrenceTaker.TouchList[disabledBoxCollidersid[i]].enabled = true;
			}
		}
	}
}
