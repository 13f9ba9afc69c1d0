/*
 * Tracks which menu or HUD screen belongs to each game state and routes UI calls to it. Each
 * screen's entry in `dictionary` is keyed by the name of the GameManager state that was current
 * when `register` ran, and holds a two-item list whose second item is the screen's GameObject.
 * Most other methods look up an entry, usually GAMEPLAY's, and forward the call to a component on
 * that GameObject, such as `HudMenuManager`. `SwitchMenu` runs on a state change: it drops the
 * previous screen unless it is a major one, then loads the new prefab from Resources/NewMenus
 * unless the current state already has a screen. Escape presses go to `BackButtonHandling`, which
 * chooses a backward step for each state, while `StartMenu` and the Switch methods walk
 * `MenusArray` by `currentMenu`.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Other code reaches the single instance through `SingeltonBase&lt;MenuManager&gt;.Instance`, as
/// this class itself does in `SwitchMenu` and `BackButtonHandling`.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
	/// <summary>
	/// Prefabs for the index-based navigation. Each element's name serves as the tag used to find
	/// its live instance, and, upper-cased, as a GameState name in `ChangeState`.
	/// </summary>
	public GameObject []MenusArray;
	//-----------------------------------------------------
	public int currentMenu=0;
	private AsyncOperation async;
	//----------------------------------------map for the task manager--------manipulating components using this
	Dictionary<string,List<object>> dictionary=new Dictionary<string, List<object>> ();


	
	#region Buit_In Methods

	void Start ()
	{
	}

	/// <summary>
	/// `GetKeyDown` is true only on the frame the key goes down, so each press triggers one back
	/// step. Unity also reports the Android back button as Escape.
	/// </summary>
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			BackButtonHandling();
		}
	}
	#endregion

	#region Switch Menus
	/// <summary>
	/// sets up the first menu instantiates it
	/// </summary>
	public void StartMenu()
	{
		// The first screen depends on the current state; states other than INTRO and
		// MISSIONSSCREEN load nothing and leave `currentMenu` alone. The prefabs are instantiated
		// directly, so no registration check runs, and the two come from different Resources
		// folders.
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState()==GameManager.GameState.INTRO)
		{
			Instantiate(Resources.Load("NewMenus/ZMainMenu"));//first screen
			currentMenu=0;
		}
		else if(SingeltonBase<GameManager>.Instance.GetCurrentGameState()==GameManager.GameState.MISSIONSSCREEN)
		{
			Instantiate(Resources.Load("Menus_/MissionsScreen"));//first screen
			currentMenu=1;
			
		}
	}
	
	public void SwitchNextMenu()
	{
		// The index is incremented first so that `ChangeState` reads the new entry. Example: 0
		// becomes 1, `ChangeState` parses `MenusArray[1].name`, and the object tagged
		// `MenusArray[0].name` is destroyed. The next screen is not instantiated here.
		currentMenu++;
		ChangeState();
		// `FindGameObjectWithTag` throws if the prefab name is not a defined tag. `Destroy` is
		// deferred to the end of the frame, so `UnloadUnusedAssets` may still see the old screen
		// in use.
		Destroy(GameObject.FindGameObjectWithTag(MenusArray[(currentMenu-1)].name));	
		Resources.UnloadUnusedAssets();
	}
	
	public void SwitchPreviousMenu()
	{
		// Example: with `currentMenu` at 2, it becomes 1, `ChangeState` uses `MenusArray[1]`, and
		// the object tagged `MenusArray[2].name` is destroyed.
		if(currentMenu>0)
			currentMenu--;

		ChangeState();
		Destroy(GameObject.FindGameObjectWithTag(MenusArray[(currentMenu+1)].name));
		Resources.UnloadUnusedAssets();
	}
	
	public void BackTrackMenus()
	{
		// Same steps as `SwitchPreviousMenu`.
		if(currentMenu>0)
			currentMenu--;
		ChangeState();
		Destroy(GameObject.FindGameObjectWithTag(MenusArray[(currentMenu+1)].name));
		Resources.UnloadUnusedAssets();
	}
	
	public void ReloadCurrentMenu()
	{
		// Removes the screen at currentMenu and creates it again.
		Destroy(GameObject.FindGameObjectWithTag(MenusArray[currentMenu].name));
		// `Destroy` only takes effect at frame end, so for the rest of this frame the old and new
		// instances coexist, and a tag search could return either one.
		Resources.UnloadUnusedAssets();
		Instantiate(MenusArray[currentMenu]);
	}
	
	public void ChangeState()
	{
		// `Enum.Parse` throws `ArgumentException` if the upper-cased prefab name is not a
		// GameState; for example, "MainMenu" becomes MAINMENU. Only MAINMENU, LOADING and
		// MISSIONSSCREEN cause a state change with a click sound; any other valid name parses and
		// does nothing.
		switch((GameManager.GameState)Enum.Parse(typeof(GameManager.GameState),MenusArray[currentMenu].name.ToUpper()))
		{
		case GameManager.GameState.MAINMENU :		
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MAINMENU);
			break;
		case GameManager.GameState.LOADING :		
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LOADING);
			break;
		case GameManager.GameState.MISSIONSSCREEN:
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MISSIONSSCREEN);
			break;
		}
	}
	
	/// <summary>
	/// Forwards the state to GameManager without a sound argument.
	/// </summary>
	public void ChangeState(GameManager.GameState state)	
	{
		SingeltonBase<GameManager>.Instance.ChangeState(state);
	}

	#endregion

	/// <summary>
	/// `package` is not read. A failed purchase is only logged; a successful one refreshes the main
	/// menu screen.
	/// </summary>
	public void PurchaseProductResult(string package,bool result)
	{
		Debug.Log ("enter in purchase "+result);
		if(result)
		{
            RefreshContentsOnPurchase();
		}
	}

	#region LoadScene
	/// <summary>
	/// Shows the Loading prefab through a direct `Instantiate`, skipping the registered-screen
	/// check in `InstantiateMenuScreen`. It is started as a coroutine by the LOADING case of
	/// `SwitchMenu`.
	/// </summary>
	public IEnumerator LoadScene(float waitTime)
	{
		Instantiate(Resources.Load("NewMenus/Loading"));
		yield return async;
	}
	
	#endregion

    #region BackButtonHandling

    public void BackButtonHandling()
    {
		// This lookup runs before the switch for every state. If the current state has no
		// registered screen, a `KeyNotFoundException` escapes to `Update`, and the rest of the
		// method, including `UnloadUnusedAssets`, is skipped. Item 1 is the GameObject that
		// `register` stored.
		List<object> list=dictionary[SingeltonBase<GameManager>.Instance.GetCurrentGameState().ToString()];
		GameObject screen=list[1] as GameObject;

        switch (SingeltonBase<GameManager>.Instance.GetCurrentGameState())
        {
            // Re-enters LEVELSETTINGS with a click sound, then removes its screen at frame end;
            // the dictionary entry is left in place.
            case GameManager.GameState.LEVELSETTINGS :
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSETTINGS);
				
					Destroy(screen);
				break;

            case GameManager.GameState.MISSIONSSCREEN:
				// The missions screen uses the index-based path instead of the dictionary screen.
				SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
				break;
			case GameManager.GameState.MAINMENU:
				// Back presses are ignored until the tutorial reaches DONE; the early return also
				// skips `UnloadUnusedAssets`.
				if(TutorialController.instance.currentState!=TutorialController.TutorialState.DONE)
					return;
				MainmenuBackHandling ();
				break;

            // Only changes state to MAINMENU. The store screen itself is not destroyed here.
            case GameManager.GameState.STORE:
                    SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);

				break;
				
            case GameManager.GameState.UNLOCKMISSION :
				InstantiateMenuScreen("Loading");
				// Loads MenusScene asynchronously while the loading screen is up.
				Application.LoadLevelAsync("MenusScene");
				
				break;
				
            case GameManager.GameState.OUTOFCASH :
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCASH);
				Destroy(screen);
				break;
				
            case GameManager.GameState.GAMEPLAY:
				if(TutorialController.instance.currentState!=TutorialController.TutorialState.DONE)
					return;
				showHidePauseMenu();
				break;

            case GameManager.GameState.THANKYOU:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.THANKYOU);
				Destroy(screen);
				break;
				
            case GameManager.GameState.RATEUS:
				// The screen is destroyed before the scene load begins. `timeScale` is reset
				// because `SwitchMenu` freezes time for the pause and mission-end screens.
				Destroy(screen);
				InstantiateMenuScreen("Loading");
				Application.LoadLevelAsync("MenusScene");
				 Time.timeScale = 1;
				break;

            case GameManager.GameState.BUYWEAPON:
				// `destroyScreen` removes the screen immediately and deregisters it. The state is
				// then set back to the previous one directly, and `ChangeState` is called only for
				// the click sound.
				destroyScreen(GameManager.GameState.BUYWEAPON);
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
				SingeltonBase<GameManager>.Instance.SetCurrentGameState(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
				break;
				
            case GameManager.GameState.LEVELUP:
				// Unlike BUYWEAPON, this uses a deferred `Destroy` with no `Deregister`, so the
				// LEVELUP entry stays until `register` replaces it or `Deregister` removes it.
				Destroy(screen);
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
				SingeltonBase<GameManager>.Instance.SetCurrentGameState(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
				break;
				
            // Back presses do nothing on mission-end screens, though the lookup above still
            // requires a registered screen.
            case GameManager.GameState.LEVELCOMPLETE:
                break;
				
            case GameManager.GameState.LEVELFAIL:
                break;

            case GameManager.GameState.PAUSED:
				// Returns to whatever state was active before the pause, and undoes the `timeScale
				// = 0` set by `SwitchMenu` for PAUSED.
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
				Time.timeScale = 1;
				break;

            case GameManager.GameState.BANKSCREEN:
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				break;

            default:
                break;
        }
		// Reached by every case that breaks; the two tutorial `return`s and a failed lookup skip
		// it.
		Resources.UnloadUnusedAssets ();
    }

    #endregion

	#region Task Manager
	
	/// <summary>
	/// The key is the current state's name at the moment of the call, so a screen must register
	/// after GameManager has switched to its state. The list stores the manager enum at index 0 and
	/// the GameObject at index 1, which is the only item the lookups here read. A later
	/// registration for the same state replaces the earlier one.
	/// </summary>
	public void register(MenuManagerEnums.MenuManager manager, GameObject reference)
	{
		List<object> list = new List<object> ();
		list.Add (manager);
		list.Add (reference);
		if(!dictionary.ContainsKey(SingeltonBase<GameManager>.Instance.GetCurrentGameState().ToString()))
		{
			dictionary.Add (SingeltonBase<GameManager>.Instance.GetCurrentGameState().ToString(), list);
		}
		else
		{
			dictionary.Remove(SingeltonBase<GameManager>.Instance.GetCurrentGameState().ToString());
			dictionary.Add (SingeltonBase<GameManager>.Instance.GetCurrentGameState().ToString(), list);
		}
	}

	/// <summary>
	/// updates the enemy kill count text
	/// </summary>
	public void displayEnemykillCount()
	{
		
		// The catch swallows a missing GAMEPLAY entry or a missing `HudMenuManager`, so outside
		// gameplay this is silently a no-op, unlike the unchecked forwarders below.
		try{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		
			gamePlayMenu.GetComponent<HudMenuManager>().UpdateEnemyCountText();
		}
		catch(Exception){
		}
	}

	/// <summary>
	/// Blood Animation Related Methods 
	/// </summary>
	public void BloodAnimation(BloodSpritesEnum.BloodSprites bloodSprite, float maxAlphaValue)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	#region showDinoInfo

	/// <summary>
	/// Same pattern as most GAMEPLAY forwarders below. The dictionary indexer throws
	/// `KeyNotFoundException` when no HUD is registered, and `GetComponent` returns null if the
	/// GameObject lacks `HudMenuManager`, which leads to a `NullReferenceException`.
	/// </summary>
	public void showDinoInfo(EnemyController enemyController,float time)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		gamePlayMenu.GetComponent<HudMenuManager>().showenemyInfo(enemyController,time);
	}

	#endregion

	/// <summary>
	/// Used by `BackButtonHandling` in GAMEPLAY once the tutorial is done.
	/// </summary>
	public void showHidePauseMenu()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		
		gamePlayMenu.GetComponent<HudMenuManager>().showPause();
	}

	public void showAlert()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		gamePlayMenu.GetComponent<HudMenuManager>().showAlert();
	}

	public bool isLastbullet()
	{
		// Reads a static flag on `MissionManager`; no screen lookup is involved.
		return MissionManager.LastBullet;
	}

	public void setShieldSprite()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		gamePlayMenu.GetComponent<HudMenuManager>().setShieldBar();
	}

	#region levelEnd

	public void levelEnd()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		gamePlayMenu.GetComponent<HudMenuManager>().levelEnd();
	}

	#endregion

	#region displayDeathSprite

	public void displayDeathSprite()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	#endregion

	#region hideDeathSprite

	public void hideDeathSprite()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	#endregion

	#region MedicalKitTutorial

	public void MedicalKitTutorial(bool show)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	#endregion

	#region bloodAnimation

	public void bloodAnimation()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	#endregion



	#region showObjectiveCamera

	public void showObjectiveCamera(bool showCamera,string text)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	#endregion

	#region showBinocular

	public void showBinocular(bool showCamera)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	#endregion

	public void RefillHealth()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		
		gamePlayMenu.GetComponent<HudMenuManager>().RefillHealth();
	}

	public void Revive()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		
		gamePlayMenu.GetComponent<HudMenuManager>().Revive();
	}

	#region setHealthBar

	/// <summary>
	/// `healthDif` is passed through unchanged; any scaling happens in the HUD.
	/// </summary>
	public void setHealthBar(float healthDif)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		gamePlayMenu.GetComponent<HudMenuManager>().setHealthBar(healthDif);
	}

	#endregion

	#region setBossHealthBar

	/// <summary>
	/// Both values go to the HUD unchanged, so any ratio between them is computed there.
	/// </summary>
	public void setBossHealthBar(float healthDif,float maxHealth)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		gamePlayMenu.GetComponent<HudMenuManager>().setBossHealthBar(healthDif,maxHealth);
	}

	#endregion

	/// <summary>
	/// The argument order, total then remaining, matches the HUD method.
	/// </summary>
	public void updateBulletCountText(int totalBullets,int remainingBullets)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		gamePlayMenu.GetComponent<HudMenuManager>().UpdateBulletCountText(totalBullets,remainingBullets);
	}

	public void showHeadShot()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		gamePlayMenu.GetComponent<HudMenuManager>().ShowHeadShot();
	}

	#region DisablePlayerControls

	public void DisablePlayerControls(bool isDisableCamera)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;

		gamePlayMenu.GetComponent<HudMenuManager>().DisablePlayerControls(isDisableCamera);
	}

	#endregion

	public void HideInstructionLabelText(float time)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		
		gamePlayMenu.GetComponent<HudMenuManager>().HideInstructionLabelText(time);
	}

	public void showObjectiveComplete(string ObjectiveCompeletionText,bool isShow)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	public void showText(string text)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		gamePlayMenu.GetComponent<HudMenuManager>().showText(text);
	}

	public void activeActionButton(TriggerSuccessFailureController triggerSuccessFailureController)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	public void disableControlsOnLevelEnd()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		gamePlayMenu.GetComponent<HudMenuManager>().DisableControlsOnLevelEnd();
	}

	public void deactivateBloodSprites()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	public void releasePlayerTouches()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	public void showHideFlashBackTimer(bool isShow)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	public void hideTriggerStatusDialog()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	public void showTriggerStatusDialog()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	#region showHideAimTarget

	public void showHideAimTarget(bool isShow)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;

		gamePlayMenu.GetComponent<HudMenuManager>().ShowHideAimTarget(isShow);
	}

	#endregion

	public void deactivateSkipButton()
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
	}

	public void setShieldBar(MenuEnums.ToggleState state)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		gamePlayMenu.GetComponent<HudMenuManager>().setShieldBar(state);
	}

	#region DestroyScreen,UpdateStatus

	/// <summary>
	/// Does nothing if the state has no entry. `DestroyImmediate` removes the object now instead of
	/// at frame end, so it is gone before `SwitchMenu` instantiates the next screen in the same
	/// call. The entry is then removed through `Deregister`.
	/// </summary>
	public void destroyScreen(GameManager.GameState menu)
	{
		if(dictionary.ContainsKey (menu.ToString()))
		{
			List<object> list=dictionary[menu.ToString()];
			GameObject toBedestroyed=list[1] as GameObject;
			GameObject.DestroyImmediate(toBedestroyed,true);
			Deregister(menu);
			Debug.Log("screen destroyed:   "+menu);
		}
	}

	/// <summary>
	/// Works on the screen of the previous state, so it is meant to run from an overlay opened on
	/// top of STORE or MISSIONSSCREEN. For other previous states nothing is updated, but the lookup
	/// still throws if that state is unregistered.
	/// </summary>
	public void updateStatus()
	{
		List<object> list=dictionary[SingeltonBase<GameManager>.Instance.GetPreviousGameState().ToString()];
		GameObject toBeUpdated=list[1] as GameObject;
		if(SingeltonBase<GameManager>.Instance.GetPreviousGameState()==GameManager.GameState.STORE)
		{
			toBeUpdated.GetComponent<StoreMenuStatus>().SetStatusOfWeapons();
		}
		else
			if(SingeltonBase<GameManager>.Instance.GetPreviousGameState()==GameManager.GameState.MISSIONSSCREEN)
		{
			toBeUpdated.GetComponent<MissionScreenStatus>().SetGunsStatus();
		
		}
	}
	#endregion

	public int[] getObjectiveText()
	{
		List<object> list=dictionary[SingeltonBase<GameManager>.Instance.GetPreviousGameState().ToString()];
		GameObject toBeUpdated=list[1] as GameObject;
		int[] currentLevelAndCount=new int[3];
		return currentLevelAndCount;

	}

	/// <summary>
	/// Dispatches on the previous state. Any state other than STORE, ENVIRONEMNTS and WEAPONSCREEN
	/// is treated as a levels screen, and a `NullReferenceException` results if that screen has no
	/// `LevelsMenuManager`.
	/// </summary>
	public List<object> getValues()
	{
		List<object> list=dictionary[SingeltonBase<GameManager>.Instance.GetPreviousGameState().ToString()];
		GameObject toBeUpdated=list[1] as GameObject;
		if(SingeltonBase<GameManager>.Instance.GetPreviousGameState()==GameManager.GameState.STORE)
		{
			return 	toBeUpdated.GetComponent<StoreMenuManager>().getValues();
		}
		else
			if(SingeltonBase<GameManager>.Instance.GetPreviousGameState()==GameManager.GameState.ENVIRONEMNTS)
		{
			return 	toBeUpdated.GetComponent<EnvironmentsMenuManager>().getValues();
		}
		else
			if(SingeltonBase<GameManager>.Instance.GetPreviousGameState()==GameManager.GameState.WEAPONSCREEN)
		{
			return 	toBeUpdated.GetComponent<GunShopMenuManager>().getValues();
		}
		else
			return 	toBeUpdated.GetComponent<LevelsMenuManager>().getValues();
	}

	/// <summary>
	/// Removing a state that is not registered does nothing apart from skipping the log.
	/// </summary>
	public void Deregister(GameManager.GameState state)
	{
		if(dictionary.ContainsKey (state.ToString()))
		{
		Debug.Log("unregistered state:  "+state);
			dictionary.Remove(state.ToString());
		}
	}

	
	/// <summary>
	/// The guard checks the current GameManager state, not `menuName`. Example: if STORE already
	/// has an entry, `SwitchMenu(STORE)` does not load a second StoreMenu. The entry is created
	/// only when the new screen calls `register`. A missing prefab makes `Resources.Load` return
	/// null, and `Instantiate` then throws `ArgumentException`.
	/// </summary>
	public void InstantiateMenuScreen(string menuName)
	{
		if(!dictionary.ContainsKey(SingeltonBase<GameManager>.Instance.GetCurrentGameState().ToString()))
		{
			Instantiate(Resources.Load("NewMenus/"+menuName));
		}
	}

	/// <summary>
	/// switch among screens
	/// </summary>
	/// <param name="currentGameState">Current game state.</param>
	/// 
	public void SwitchMenu(GameManager.GameState currentGameState)
	{
			// Assumes GameManager has already moved to the new state, because the previous state
			// is read here. Example: going from PAUSED to GAMEPLAY destroys the pause menu, while
			// the GAMEPLAY HUD is kept because it is major. The extra `Deregister` finds nothing,
			// since `destroyScreen` has already removed the key.
			GameManager.GameState previousState=SingeltonBase<GameManager>.Instance.GetPreviousGameState();
			if(!isMajorScreen(SingeltonBase<GameManager>.Instance.GetPreviousGameState()))
			{
				destroyScreen(previousState);
				SingeltonBase<MenuManager>.Instance.Deregister(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
			}
			
		// Dispatches on the parameter, but `InstantiateMenuScreen` checks GameManager's current
		// state, so the two must agree for the guard to apply to the right screen.
		switch(currentGameState)
		{			
        		case GameManager.GameState.MAINMENU: 
					InstantiateMenuScreen("ZMainMenu");
					break;
				
                    
				case GameManager.GameState.MISSIONSSCREEN : 
					InstantiateMenuScreen("LevelsScreen");
					break;
			
				case GameManager.GameState.LEVELCOMPLETE : 
					// Sets the ModeController flag that the GAMEPLAY case clears, plays the
					// success sound, and freezes time until something restores `timeScale`, such
					// as LOADING.
					ModeController.levelCompleteMenu=true;
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELSUCCESSSOUND);
					InstantiateMenuScreen("MissionEndMenu");
					Time.timeScale = 0;
					break;
				
				case GameManager.GameState.LEVELFAIL : 
					// LEVELFAIL and REVIVE both use the MissionEndMenu prefab with the fail sound
					// and frozen time.
					InstantiateMenuScreen("MissionEndMenu");
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAILSOUND);
				Time.timeScale = 0;
					break;

				case GameManager.GameState.SETTINGS : 
					InstantiateMenuScreen("SettingsMenu");
					
					break;

				case GameManager.GameState.RATEUS : 
					InstantiateMenuScreen("RateUsScreen");
					
					break;
				case GameManager.GameState.LEVELSETTINGS :
					InstantiateMenuScreen("SettingsScreen");
					break;

				case GameManager.GameState.LEVELUP:
					InstantiateMenuScreen("LevelUpScreen");
					break;

				case GameManager.GameState.UNLOCK_ALL_EPISODES:
					InstantiateMenuScreen("UnlockEpisodes");
					break;

				case GameManager.GameState.BUYEQUIPMENT:
					InstantiateMenuScreen("BuyEquipmentScreen");
					break;

				case GameManager.GameState.UNLOCKMISSION:
					InstantiateMenuScreen("UnlockMissionScreen");
					break;

				case GameManager.GameState.THANKYOU:
					InstantiateMenuScreen("ThankYouScreen");
					break;

			case GameManager.GameState.QUERY_INVENTRY:
				InstantiateMenuScreen("QueryInventryScreen");
				break;

			case GameManager.GameState.STORE:
				InstantiateMenuScreen("StoreMenu");
				break;

			case GameManager.GameState.BANKSCREEN:
				InstantiateMenuScreen("BankScreen");
				break;

			case GameManager.GameState.GAMEPLAY:
			// Nothing is instantiated, because the HUD is a major screen and survives the state
			// switch; only the level-complete flag is reset.
			ModeController.levelCompleteMenu=false;
				break;

			case GameManager.GameState.REVIVE :
				InstantiateMenuScreen("MissionEndMenu");
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELFAILSOUND);
				Time.timeScale = 0;
				break;

			case GameManager.GameState.PAUSED :
				// Time is frozen before the pause menu loads; PAUSED in `BackButtonHandling` and
				// `enablePlayerControles` set it back to 1.
				Time.timeScale = 0;
				InstantiateMenuScreen("PauseMenu");
				break;

			case GameManager.GameState.OUTOFCASH:
					InstantiateMenuScreen("OutOfCashScreen_levels");
				break;

            case GameManager.GameState.UNLOCKALLWEAPONS:
					InstantiateMenuScreen("OutOfCashScreen_gun");
				break;

			case GameManager.GameState.WEAPONSCREEN :
					InstantiateMenuScreen("GunShopScreen");
					break;

			case GameManager.GameState.BUYWEAPON :
					InstantiateMenuScreen("BuyWeaponScreen");
					break;

			case GameManager.GameState.BUYPACKAGE :
					InstantiateMenuScreen("BuyPackageScreen");
					break;

			case GameManager.GameState.BUYCASH :
					InstantiateMenuScreen("BuyCashScreen");
					break;


			case GameManager.GameState.ENVIRONEMNTS:
				InstantiateMenuScreen("EnvironmentsScreen");
				break;

			case GameManager.GameState.GAMECOMPLETE:
				InstantiateMenuScreen("GameCompletePopup");
				break;

			case GameManager.GameState.LOADING : 
					// Resets any freeze left by pause or mission-end screens before the loading
					// coroutine starts. The tutorial flag depends on the mission number: mission 2
					// sets it false, and mission 3 or higher sets it true.
					Time.timeScale = 1;
					StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0.5f));
				if(UserPrefs.currentMissionNo<3)
				{	
					UserPrefs.isTutorialCompleted = false;
				}
				else
				{
					UserPrefs.isTutorialCompleted = true;
				}
				break;

			case GameManager.GameState.MISSIONSTART :
				// This call needs a registered GAMEPLAY HUD; otherwise it throws before
				// MissionStart is loaded. `false` is passed as `isDisableCamera`.
				SingeltonBase<MenuManager>.Instance.DisablePlayerControls(false);
				InstantiateMenuScreen("MissionStart");
				break;

            case GameManager.GameState.REWARDEDVIDEO:
                InstantiateMenuScreen("RewardPopup");
                break;

            case GameManager.GameState.UNLOCK_EPISODE:
                InstantiateMenuScreen("EpisodeUnlockedScreen");
                break;
                
            case GameManager.GameState.NOREWARD:
                InstantiateMenuScreen("NoRewardPopup");
                break;


			default:
				break;
		}
	}
	/// <summary>
	/// Dose not kill the singelton 
	/// </summary>
	/// <returns><c>true</c>, if major screen was ised, <c>false</c> otherwise.</returns>
	/// <param name="state">State.</param>
	/// 
	public bool isMajorScreen(GameManager.GameState state)
	{
		// Returns true for seven states: GAMEPLAY, BANKSCREEN, MAINMENU, MISSIONSSCREEN, STORE,
		// ENVIRONEMNTS and WEAPONSCREEN. `SwitchMenu` keeps these screens when leaving them, and
		// `destroysAllScreensIfMajor` purges the dictionary on entering one; every other state
		// returns false.
		bool toBeDestroyed=false;
		switch(state)
		{
			case GameManager.GameState.GAMEPLAY : toBeDestroyed=true;
				break;
			case GameManager.GameState.BANKSCREEN : toBeDestroyed=true;
				break;
			case GameManager.GameState.MAINMENU : toBeDestroyed=true;
				break;
			case GameManager.GameState.MISSIONSSCREEN : toBeDestroyed=true;
				break;

			case GameManager.GameState.STORE : toBeDestroyed=true;
				break;
			
			case GameManager.GameState.ENVIRONEMNTS : toBeDestroyed=true;
				break;
			case GameManager.GameState.WEAPONSCREEN : toBeDestroyed=true;
				break;

		}
		return toBeDestroyed;
	}

	/// <summary>
	/// Acts only when the target is major and has no screen yet. Example: entering MAINMENU with
	/// GAMEPLAY and PAUSED registered destroys both at frame end and empties the map. The map is
	/// cleared after the loop because changing a Dictionary while enumerating it throws.
	/// </summary>
	public void destroysAllScreensIfMajor(GameManager.GameState state)
	{
		if(isMajorScreen(state))
		{
			if(!dictionary.ContainsKey (state.ToString()))
			{
				foreach(KeyValuePair<string,List<object>> item in dictionary)
				{
					List<object> obj=item.Value;
					GameObject toBeDestroyed=obj[1] as GameObject;
					Destroy(toBeDestroyed);
				}
				dictionary.Clear();
			}
		}
	}

	#endregion

	#region setAutoManualFire

	public void setAutoManualFire(bool isDown)
	{
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		// Sets the HUD's public field directly instead of calling a method.
		gamePlayMenu.GetComponent<HudMenuManager>().isDown=isDown;
	}

	#endregion

	#region enablePlayerControles

	public void enablePlayerControles()
	{
		// `timeScale` is restored before the lookup, so time resumes even if no GAMEPLAY HUD is
		// registered and the lookup throws.
		Time.timeScale = 1;
		List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
		GameObject gamePlayMenu=list[1] as GameObject;
		gamePlayMenu.GetComponent<HudMenuManager>().enablePlayerControles();
	}

	#endregion

	#region enableJoyStick

	public void enableJoyStick()
	{
		if(dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
		{
			List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
			GameObject gamePlayMenu=list[1] as GameObject;
		}
	}

    /// <summary>
    /// Checked lookup: does nothing unless the environments screen is registered.
    /// </summary>
    public void ShowEpisodeUnlockAnim()
    {
		if(dictionary.ContainsKey(GameManager.GameState.ENVIRONEMNTS.ToString()))
		{
			List<object> list=dictionary[GameManager.GameState.ENVIRONEMNTS.ToString()];
			GameObject toBeUpdated=list[1] as GameObject;
            toBeUpdated.GetComponent<EnvironmentsMenuManager>().animateUnlockEnvironment();
        }
    }
	#endregion

	#region disableJoyStick

	public void disableJoyStick()
	{
		if(dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
		{
			List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
			GameObject gamePlayMenu=list[1] as GameObject;
		}
	}

	#endregion

	#region showMissionEnd

	public void showMissionEnd()
	{
		// From here on, the GAMEPLAY forwarders check `ContainsKey` first, so outside gameplay
		// they do nothing instead of throwing.
		if(dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
		{
			List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
			GameObject gamePlayMenu=list[1] as GameObject;
			gamePlayMenu.GetComponent<HudMenuManager>().showMissionEnd();
		}
	}

	#endregion

	#region setAutoFireTutorial

	public void setAutoFireTutorial()
	{
		if(dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
		{
			List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
			GameObject gamePlayMenu=list[1] as GameObject;
			gamePlayMenu.GetComponent<HudMenuManager>().enableAutoFireTutorial();
		}
	}

	#endregion

	#region disableOpenDoorTutorial

	public void disableOpenDoorTutorial()
	{
		if(dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
		{
			List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
			GameObject gamePlayMenu=list[1] as GameObject;
			gamePlayMenu.GetComponent<HudMenuManager>().disableOpenDoorTutorial();
		}
	}

	#endregion

	public void showHUDOnRevive()
	{
		if(dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
		{
			List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
			GameObject gamePlayMenu=list[1] as GameObject;
			gamePlayMenu.GetComponent<HudMenuManager>().showHUD();
		}
	}
	
	public void ShowLoading()
	{
		if(dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
		{
			List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
			GameObject gamePlayMenu=list[1] as GameObject;
			gamePlayMenu.GetComponent<HudMenuManager>().showLoading();
		}
	}
	
	public void setFireButton(bool value)
	{
		if(dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
		{
			List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
			GameObject gamePlayMenu=list[1] as GameObject;
			gamePlayMenu.GetComponent<HudMenuManager>().setFireButton(value);
		}
	}

	public void RefreshContentsOnPurchase()
	{
		// A missing entry or component is swallowed. If `showPurchaseSucessfullMenu` throws,
		// `RefreshPlayerData` is skipped as well.
		try{
            List<object> list = dictionary[GameManager.GameState.MAINMENU.ToString()];
		GameObject mainMenu=list[1] as GameObject;
            mainMenu.GetComponent<MainMManager>().showPurchaseSucessfullMenu();
			mainMenu.GetComponent<MainMManager>().RefreshPlayerData();
		}
		catch(Exception){
		}
	}

	public void MainmenuBackHandling()
	{
        // Swallowing exceptions makes a back press with no main menu registered a no-op.
        try
        {
            List<object> list = dictionary[GameManager.GameState.MAINMENU.ToString()];
            GameObject mainMenu = list[1] as GameObject;
            mainMenu.GetComponent<MainMManager>().BackHandling();
        }
        catch (Exception)
        {
        }
	}

    public void showRewardedScreen()
    {
        // Forwards to the main menu screen; both reward popups do nothing if it is not registered.
        try
        {
            List<object> list = dictionary[GameManager.GameState.MAINMENU.ToString()];
            GameObject mainMenu = list[1] as GameObject;
            mainMenu.GetComponent<MainMManager>().ShowVideoRewardMenu();
        }
        catch (Exception)
        {
        }
    }
    public void showNoRewardedScreen()
    {
        try
        {
            List<object> list = dictionary[GameManager.GameState.MAINMENU.ToString()];
            GameObject mainMenu = list[1] as GameObject;
            mainMenu.GetComponent<MainMManager>().ShowNoVideoRewardMenu();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Ad states reported to `UpdateUnityAdStatus`; only FAILED and FINISHED trigger a screen.
    /// </summary>
    public enum UnityAdStatus
    {
        LOADED,
        DISPLAYED,
        FINISHED,
        SKIPPED,
        FAILED
    }

    public void UpdateUnityAdStatus(UnityAdStatus status)
    {
        Debug.Log("Unity Ads: Status = " + status.ToString());
        switch(status)
        {
            // A failed rewarded ad shows the no-reward screen; other failures are only logged.
            case UnityAdStatus.FAILED:
                if (UnityAdsHelper.isRewardedAd)
                    showNoRewardedScreen();
                break;
                
            case UnityAdStatus.FINISHED:
                {
                    // Only a finished rewarded ad grants the reward screen, and SKIPPED gives
                    // nothing.
                    if (UnityAdsHelper.isRewardedAd)
                        showRewardedScreen();
                }
                break;
            default:
                break;
        }
    }

	/// <summary>
	/// Passes the hit type and angle straight to the HUD, and skips the call outside gameplay.
	/// </summary>
	public void bloodIndication(EnemyEnums.HitIndicatorType scrtach,float angle)
	{
		if(dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
		{
			List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
			GameObject gamePlayMenu=list[1] as GameObject;
			gamePlayMenu.GetComponent<HudMenuManager>().showScratch(scrtach, angle);

		}
	}

	/// <summary>
	/// Same guard as `bloodIndication`; only the angle is forwarded.
	/// </summary>
	public void VenomIndication(float angle)
	{
		if(dictionary.ContainsKey(GameManager.GameState.GAMEPLAY.ToString()))
		{
			List<object> list=dictionary[GameManager.GameState.GAMEPLAY.ToString()];
			GameObject gamePlayMenu=list[1] as GameObject;
			gamePlayMenu.GetComponent<HudMenuManager>().showVenom(angle);
		}
	}

}
