using UnityEngine;

/// <summary>
/// One tab of ToggleTabsController: the active tab shows activeSpirte and its ActiveChild content.
/// </summary>
public class CustomToggleUI : MonoBehaviour {

	public MainMManager.INVENTORY_TABS tabId;
	public UISprite activeSpirte;
	public GameObject ActiveChild;
}
