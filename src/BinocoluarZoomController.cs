/*
 * Drives the binocular zoom from a slider: each change sets UserPrefs.BinocolarZoomValue to the
 * default minus the slider value times zoomLevel.
 */
using UnityEngine;

public class BinocoluarZoomController : MonoBehaviour {

	public UISlider slider;
	bool isFirstTime = true;
	float zoomLevel = 20f;
	
	void Awake () {
		UserPrefs.isBinocolarZoomEnabled = true;
		slider.sliderValue =0.1f;
		// With the default of 15, a slider value of 0.1 gives 15 - 2 = 13.
		UserPrefs.BinocolarZoomValue = UserPrefs.BinocolarDefaultZoomValue - slider.sliderValue*zoomLevel;
		isFirstTime = false;
	}

	void OnSliderChange( float value )
	{
		if(!isFirstTime)
		{
			UserPrefs.BinocolarZoomValue = UserPrefs.BinocolarDefaultZoomValue - slider.sliderValue*zoomLevel;
        }
	}
}
