using UnityEngine;

public class FPSDemo : MonoBehaviour
{
	float updateInterval = 0.5F;
	private float accum = 0; // FPS accumulated over the interval
	private float frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	
	void Start()
	{
		// Update writes to a TextMesh on this object, so without one the script disables itself.
		if (!GetComponent<TextMesh>())
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		Debug.Log("FPS called");
		Application.targetFrameRate = 60;
		timeleft = updateInterval;
		// vSync is turned off so that targetFrameRate takes effect.
		QualitySettings.vSyncCount = 0;
	}
	
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Sums per-frame rates. Thirty frames of 1/60 s at timeScale 1 give accum 1800 and frames
		// 30, shown as 60.00.
		accum += Time.timeScale/Time.deltaTime;
		++frames;

		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)

			GetComponent<TextMesh>().text =  "FPS = " + (accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
