// Stands in for UFPS Mobile's vp_UITouchButton (as this project modified it): a HUD button that acts while it is held.
// The HUD's fire button is one: NGUI's OnPress (true when pressed, false when released) goes to the game's
// MenuManager.setAutoManualFire(pressed), which keeps HudMenuManager.isDown while the button is down, and the HUD fires
// the gun each frame it is held (that call is in vp_GameCalls.cs).
using UnityEngine;

public partial class vp_UITouchButton : MonoBehaviour
{
	/// <summary>True while the button is held.</summary>
	public bool IsPressed;

	// The game hears of the press and the release (vp_GameCalls.cs).
	partial void Pressed(bool pressed);

	void OnPress(bool pressed)
	{
		IsPressed = pressed;
		Pressed(pressed);
	}
}
