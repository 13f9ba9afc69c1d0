/*
 * Base for menu screens that receive MenuButton taps with the button's name.
 */
using UnityEngine;

public abstract class IMenuManager : MonoBehaviour {

	public abstract void onClickFunction(ButtonNames.ButtonName btnName, GameObject btn);
}
