/*
 * Turns radar and binocular HUD objects on according to the device numbers equipped in UserPrefs.
 * These numbers are compared with enum hash codes, which for these int enums equal the member
 * positions. toggleBinocolar, wired to a button, switches the binocular view and returns the new
 * state; on mission 2 its first use starts a half-second icon blink that the next toggle ends.
 */
using UnityEngine;

public class RadarController : MonoBehaviour {
	
	public enum RADAR_DEVICES
	{ 
		BEEP_DISTANCE,
		BEEP_DISTANCE_DIRECTION, 
		ADVANCE 
	}

	public enum BINOCOLAR_DEVICES
	{ 
		BASIC,
		ADCANCE 
	}
	
	public bool isBinocoluarShowing;

	public BlinkSprite bino;
	public UISprite binoSprite;

	bool  disAbleBlink;
	public bool isBlinked;

	public GameObject binocolorSprite;
	public GameObject binocolorInfo;
	public GameObject binocolorZoomController;

	public GameObject radarAcurate;
	public GameObject radarAdvance;
	
	
	void Start () 
	{
		isBinocoluarShowing = false;

		// From mission 2 on, the accurate radar shows at start whatever radar is equipped.
		if(UserPrefs.currentMissionNo > 1 && radarAcurate)
		{
			radarAcurate.SetActive(true);
		}
	}
	
	public void AnimateDistanceMeter()
	{
		if(radarAdvance) 
			iTween.ScaleTo(radarAdvance, 
			               iTween.Hash("x", 1.1f, 
			            "y", 1.1f, 
			            "time", 1, 
			            "looptype", iTween.LoopType.loop));
	}

	public void ActiveEquipedRadar()
	{
		// Both beep radars use radarAdvance; ADVANCE uses radarAcurate and hides the first active
		// object tagged Arrow3D.
		if(UserPrefs.EquipedRadar == RADAR_DEVICES.BEEP_DISTANCE.GetHashCode() || UserPrefs.EquipedRadar == RADAR_DEVICES.BEEP_DISTANCE_DIRECTION.GetHashCode())
		{
			radarAdvance.SetActive(true);
		}
		else if( UserPrefs.EquipedRadar == RADAR_DEVICES.ADVANCE.GetHashCode())
		{
			radarAcurate.SetActive(true);
			
			GameObject target = GameObject.FindWithTag("Arrow3D");
			if(target) target.SetActive(false);
		}
	}
	
	void ActiveEquipedBinocolar()
	{

		// Basic resets zoom to the default; advanced keeps the last slider value and shows the
		// zoom controller.
		if(UserPrefs.EquipedBinocolar == BINOCOLAR_DEVICES.BASIC.GetHashCode())
		{
			UserPrefs.isBinocolarZoomEnabled = true;
			UserPrefs.BinocolarZoomValue = UserPrefs.BinocolarDefaultZoomValue;
			
			ActivateBasicBinocolar();
		}
		else if(UserPrefs.EquipedBinocolar == BINOCOLAR_DEVICES.ADCANCE.GetHashCode())
		{
			UserPrefs.isBinocolarZoomEnabled = true;
			
			ActivateAdvanceBinocolar();
		}
	}

	

	//Button event handler 
	public bool toggleBinocolar()
	{
		if(!isBinocoluarShowing)
		{
			isBinocoluarShowing = true;
			ActiveEquipedBinocolar();
			
		}
		else
		{
			// Closing uses the basic deactivation for either type, which also hides the zoom
			// controller.
			UserPrefs.isBinocolarZoomEnabled = false;
			isBinocoluarShowing = false;
			DeactivateBasicBinocolar();
		}

		if(UserPrefs.currentMissionNo == 2 && !isBlinked)
		{
			isBlinked = true;
			Invoke ("blink", 0.5f);
		}
		else if(isBlinked)
		{
			disAbleBlink = true;
		}
		
		return isBinocoluarShowing;
	}

	void blink()
	{
		// Flips visibility every 0.5 seconds; once disAbleBlink is set, this tick ends with the
		// sprite shown and no reschedule.
		binoSprite.enabled = !binoSprite.enabled;

		if(!disAbleBlink)
		{
			Invoke ("blink", 0.5f);
		}
		else
		{
			binoSprite.enabled = true;
		}
	}
	
	public void ActivateBasicBinocolar()
	{
		binocolorSprite.SetActive(true);
		binocolorInfo.SetActive(true);
	}
	public void  DeactivateBasicBinocolar()
	{
		binocolorSprite.SetActive(false);
		binocolorInfo.SetActive(false);
		binocolorZoomController.SetActive(false);
	}
	public void ActivateAdvanceBinocolar()
	{
		binocolorSprite.SetActive(true);
		binocolorInfo.SetActive(true);
		binocolorZoomController.SetActive(true);
	}
}
