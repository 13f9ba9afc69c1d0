/*
 * Sends a tap to the nearest IMenuManager on this object or its parents.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour {

	public ButtonNames.ButtonName buttonName;

	public void OnClick ()
	{
		GetComponentInParent<IMenuManager> ().onClickFunction (buttonName, gameObject);
	}
}
