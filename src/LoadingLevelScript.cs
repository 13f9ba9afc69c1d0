/*
 * Drives a loading screen. When isMainLoading is set, it switches the game to the gameplay state
 * and starts loading the scene that matches the current mission's environment in the background,
 * holding back its activation. Update copies the load progress to the slider and lets the scene
 * activate once progress reaches 0.9. Start also shows removeAdsLabel when ads are ignored,
 * empties the capacity list and logs a mission-start event.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Loading level script.
/// Attach this script to a dummy GameObject which should not be deleted visible on loading screen,
/// to load a new scene in back ground with this scene alive and visible
/// </summary>
public class LoadingLevelScript : MonoBehaviour 
{
	public enum LEVEL_ENVIORNMENT_ID  : int
	{
		CORRIDOR,
		SUBWAY,
		OPEN_WORLD
	}
	public bool isMainLoading;

	AsyncOperation async;

	public UISlider loadingBar;
	public GameObject removeAdsLabel;
	public LEVEL_ENVIORNMENT_ID[] LevelEnviornmentID;

	void Start () 
	{
		if (removeAdsLabel != null && UserPrefs.isIgnoreAds)
		{
			removeAdsLabel.SetActive(true);
		}
		
		if(isMainLoading)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.GAMEPLAYSOUND,GameManager.GameState.GAMEPLAY);
			StartCoroutine(StartSceneLoad());
		}

		if(PlayerCapacityController.CapacityList != null)
		{
			PlayerCapacityController.CapacityList.Clear();
		}

		SingeltonBase<GAManager>.Instance.LogDesignEvent("MissionStart:Mission"+UserPrefs.currentMissionNo);
	}
	
	
	void Update()
	{
		if(async == null)
			return;
		
		loadingBar.value = async.progress;
		// While activation is held back, progress stops at 0.9 until allowSceneActivation is set,
		// so waiting for 1.0 would never finish.
		if(async.progress >= 0.9f)
		{
			async.allowSceneActivation = true;
		}
	}
	
	IEnumerator StartSceneLoad()
	{
		// currentMissionNo is 1-based: mission 1 reads LevelEnviornmentID[0], so the array needs
		// one entry per mission.
		if(LevelEnviornmentID[UserPrefs.currentMissionNo-1] == LEVEL_ENVIORNMENT_ID.CORRIDOR)
		{
			SingeltonBase<SoundManager>.Instance.isOutDoor = false;
			async = Application.LoadLevelAsync("Final Corridor");
		}
		else if(LevelEnviornmentID[UserPrefs.currentMissionNo-1] == LEVEL_ENVIORNMENT_ID.SUBWAY)
		{
			SingeltonBase<SoundManager>.Instance.isOutDoor = false;
			async = Application.LoadLevelAsync("Subway_env");
		}

		else if(LevelEnviornmentID[UserPrefs.currentMissionNo-1] == LEVEL_ENVIORNMENT_ID.OPEN_WORLD)
		{
			async = Application.LoadLevelAsync("Zombie Outdoor");
			SingeltonBase<SoundManager>.Instance.isOutDoor = true;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		}

		if(async != null)
		{
			async.allowSceneActivation = false;
		}

		yield return async;
	}
}
