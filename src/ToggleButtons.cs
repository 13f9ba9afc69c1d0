/*
 * Runs an on/off switch built from two GameObjects under a parent whose name, SoundsToggle,
 * FireToggle or MusicToggle, picks the setting. Start shows the object matching the stored flag;
 * clicking the visible object hides it, shows the other, flips the flag, saves prefs, re-applies
 * mute states and requests the click sound.
 */
using UnityEngine;

public class ToggleButtons : MonoBehaviour
{
	public GameObject offBtn;
	public GameObject onBtn;

	// Use this for initialization
	void Start ()
	{
		SetSound ();
		// A parent with any other name leaves both objects as they are and changes no setting on
		// click.
		if (gameObject.transform.parent.name == "SoundsToggle") {
			if (UserPrefs.isSoundEnabled) {
				onBtn.SetActive (true);
				offBtn.SetActive (false);
			} else {
				onBtn.SetActive (false);
				offBtn.SetActive (true);
			}
		} else if (gameObject.transform.parent.name == "FireToggle") {
			if (UserPrefs.isAutoFire) {
				onBtn.SetActive (true);
				offBtn.SetActive (false);
			} else {
				onBtn.SetActive (false);
				offBtn.SetActive (true);
			}
		} else if (gameObject.transform.parent.name == "MusicToggle") {
			if (UserPrefs.isMusicEnabled) {
				onBtn.SetActive (true);
				offBtn.SetActive (false);
			} else {
				onBtn.SetActive (false);
				offBtn.SetActive (true);
			}
		}
	
	}

	void OnClick ()
	{

		// Matches by name, so the on and off objects need distinct names; a clicked object
		// matching neither swaps nothing but still flips the flag below.
		if (gameObject.name == onBtn.name) {
			gameObject.SetActive (false);
			offBtn.SetActive (true);
		} else if (gameObject.name == offBtn.name) {
			gameObject.SetActive (false);
			onBtn.SetActive (true);
		}

		if (gameObject.transform.parent.name == "SoundsToggle") {
			// The flag is flipped, not set, so it stays in step only while the visible object
			// matches the stored value, which Start establishes.
			UserPrefs.isSoundEnabled = !UserPrefs.isSoundEnabled;
		} else if (gameObject.transform.parent.name == "FireToggle") {
			UserPrefs.isAutoFire = !UserPrefs.isAutoFire;
		} else if (gameObject.transform.parent.name == "MusicToggle") {
			UserPrefs.isMusicEnabled = !UserPrefs.isMusicEnabled;
		}
		UserPrefs.Save ();                                                                  
		SetSound ();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
	}

	void SetSound ()
	{
		if (UserPrefs.isMusicEnabled) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTEMUSIC);
		} else if (!UserPrefs.isMusicEnabled) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.MUTEMUSIC);
		
		}
		if (UserPrefs.isSoundEnabled) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTESOUND);		 
		} else if (!UserPrefs.isSoundEnabled) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.MUTESOUND);	
		}
	}
}
