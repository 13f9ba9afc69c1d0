using UnityEngine;

/// <summary>
/// The mission timer's freeze flag: the timer stands still while the mission briefing shows, and
/// MissionStartMenuManager clears the flag when the tap starts play.
/// </summary>
public class TimerControl : MonoBehaviour {

	public static bool isTimeFroozen = true;
}
