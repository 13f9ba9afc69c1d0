/*
 * Drives a UISlider in one of two ways: a timed fill from 0 to 1 that starts half a second after
 * enabling, or a copy of UserPrefs.TriggerStatusValue.
 */
using UnityEngine;

public class TriggerStatus : MonoBehaviour 
{
public UISlider parkingSlider;
public bool isAutoFill;
public float fillSpeed;
	float value=0;
	bool enableAutoFillValue=false;
void OnEnable()
{
	enableAutoFillValue=false;
		value=0;
	if(isAutoFill)
	{
		parkingSlider.sliderValue = value;
		Invoke("EnableAutofill", 0.5f);
	}		
	else
	{
		parkingSlider.sliderValue=UserPrefs.TriggerStatusValue;
	}	
}

void EnableAutofill () {
enableAutoFillValue=true;
}

void Update()
{
	if(isAutoFill)
	{
	if(enableAutoFillValue)
	{
		value+= fillSpeed*Time.deltaTime;		
		// For example, with fillSpeed 0.5 the slider fills in two seconds and then stays at 1.
		if(value >1) 
			value=1;
		parkingSlider.sliderValue=value;
	}
	}
	else
	{
		// Zero or negative stored values leave the slider as it is.
		if(UserPrefs.TriggerStatusValue>0)
		{
			parkingSlider.sliderValue=UserPrefs.TriggerStatusValue;
		}
	}
}
}
