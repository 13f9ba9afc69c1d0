/*
 * Marks a GameObject with the MainMManager sub-screen it stands for.
 */
using UnityEngine;

public class SubMenuInfo : MonoBehaviour {

	public MainMManager.SUB_SCREEN_NAMES screenName;
}
