/*
 * Drives a two-sprite settings switch for sound, music, auto-fire or the shield, chosen by its
 * Name field. Start shows sprites for the stored setting; OnClick applies the setting named by the
 * current state, saves user prefs and player data, and re-applies music and sound mute states
 * through the game manager. For sound, music and fire, state never changes here, so a component
 * set to ON always switches its setting on and one set to OFF always switches it off; the shield
 * toggle flips state on each click.
 */
using UnityEngine;

public class Toggle : MonoBehaviour
{
	public UISprite offBtn;
	public UISprite onBtn;
	public MenuEnums.ToggleState state = MenuEnums.ToggleState.ON;
	public enum Name
	{
		SOUND,
		MUSIC,
		FIRE,
		SHIELD
	}
	;
	/// <summary>
	/// This field hides the inherited object name, so name inside this class means the toggle kind,
	/// not the GameObject's name.
	/// </summary>
	public Toggle.Name name;
	// Use this for initialization
	void Start ()
	{
		// Applies the stored music and sound mute states before any sprites are set.
		SetSound ();
		if (name == Name.SOUND) {
			if (UserPrefs.isSoundEnabled) {
				onBtn.spriteName = "ON-selected";
				offBtn.spriteName = "off-up";
			} else {
				onBtn.spriteName = "ON-up";
				offBtn.spriteName = "off-selected";
			}
		}
		if (name == Name.MUSIC) {

			if (UserPrefs.isMusicEnabled) {
				onBtn.spriteName = "ON-selected";
				offBtn.spriteName = "off-up";
			} else {
				onBtn.spriteName = "ON-up";
				offBtn.spriteName = "off-selected";
			}
		}
		if (name == Name.SHIELD) {
			// With shield level and value both above zero the toggle shows shield-enable;
			// otherwise the whole toggle object is deactivated. Either way the bar is set OFF and
			// state becomes OFF, so the first click runs the OFF branch and turns the bar ON.
			if (SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildLevel > 0 && SingeltonBase<PlayerDataController>.Instance.playerData.PlayerSheildValue > 0) {
				onBtn.spriteName = "shield-enable";
				SingeltonBase<MenuManager>.Instance.setShieldBar (MenuEnums.ToggleState.OFF);
				state = MenuEnums.ToggleState.OFF;
			} else {
				gameObject.SetActive (false);
				SingeltonBase<MenuManager>.Instance.setShieldBar (MenuEnums.ToggleState.OFF);
				state = MenuEnums.ToggleState.OFF;
			}
		}
		if (name == Name.FIRE) {
			if (SingeltonBase<PlayerDataController>.Instance.playerData.autoFire) {
				onBtn.spriteName = "auto-selected";
				offBtn.spriteName = "manual-up";
			} else {
				onBtn.spriteName = "auto-up";
				offBtn.spriteName = "manual-selected";
			}
		}
	
	}

	public void OnClick ()
	{
		if (state == MenuEnums.ToggleState.ON) {
			onBtn.spriteName = "ON-selected";
			offBtn.spriteName = "off-up";
			if (name == Name.SOUND) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("Settings:Sound:On");
				UserPrefs.isSoundEnabled = true;
				// Sound is muted or restored through both AudioListener.pause and volume, at 1 for
				// on and 0 for off.
				AudioListener.pause = false;
				AudioListener.volume = 1f;
			} else if (name == Name.MUSIC) {
				UserPrefs.isMusicEnabled = true;
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("Settings:Music:On");
			} else if (name == Name.FIRE) {
				// Fire overrides the ON/off sprites just set with auto/manual ones and passes
				// false to the menu's fire-button setter; turning auto-fire off passes true.
				onBtn.spriteName = "auto-selected";
				offBtn.spriteName = "manual-up";
				SingeltonBase<PlayerDataController>.Instance.playerData.autoFire = true;
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("Settings:AutoFire:On");
				SingeltonBase<MenuManager>.Instance.setFireButton (false);
			} else {
				onBtn.spriteName = "shield-enable";
				SingeltonBase<MenuManager>.Instance.setShieldBar (MenuEnums.ToggleState.OFF);
				state = MenuEnums.ToggleState.OFF;
			}
		} else if (state == MenuEnums.ToggleState.OFF) {
			onBtn.spriteName = "ON-up";
			offBtn.spriteName = "off-selected";
			if (name == Name.SOUND) {
				AudioListener.pause = true;
				AudioListener.volume = 0f;
				UserPrefs.isSoundEnabled = false;
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("Settings:Sound:Off");
			} else if (name == Name.FIRE) {
				onBtn.spriteName = "auto-up";
				offBtn.spriteName = "manual-selected";
				SingeltonBase<PlayerDataController>.Instance.playerData.autoFire = false;
				SingeltonBase<MenuManager>.Instance.setFireButton (true);
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("Settings:AutoFire:Off");
			} else if (name == Name.MUSIC) {
				UserPrefs.isMusicEnabled = false;
				SingeltonBase<GAManager>.Instance.LogDesignEvent ("Settings:Music:Off");
			} else {
				onBtn.spriteName = "shield-disable";
				SingeltonBase<MenuManager>.Instance.setShieldBar (MenuEnums.ToggleState.ON);
				state = MenuEnums.ToggleState.ON;
			}

		}
		// Saves both stores, then re-applies mute states before requesting the click sound.
		UserPrefs.Save ();                                                                  
		SingeltonBase<PlayerDataController>.Instance.Save ();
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
