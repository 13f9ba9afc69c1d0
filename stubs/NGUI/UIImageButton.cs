// Stands in for NGUI's UIImageButton: a button that swaps the sprite of its target UISprite (a child's when unset)
// between normalSprite, hoverSprite, pressedSprite and disabledSprite. Setting the names changes nothing at once; the
// next enable, press or release shows them.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public UISprite target;
	public string normalSprite = "";
	public string hoverSprite = "";
	public string pressedSprite = "";
	public string disabledSprite = "";
	public bool isEnabled = true;

	UISprite Target()
	{
		if (target == null) target = GetComponentInChildren<UISprite>();
		return target;
	}

	void Show(string sprite)
	{
		UISprite s = Target();
		if (s != null && !string.IsNullOrEmpty(sprite)) s.spriteName = sprite;
	}

	void OnEnable() { Show(isEnabled ? normalSprite : disabledSprite); }

	void OnPress(bool pressed)
	{
		if (enabled && isEnabled) Show(pressed ? pressedSprite : normalSprite);
	}

	void OnHover(bool over)
	{
		if (enabled && isEnabled) Show(over ? hoverSprite : normalSprite);
	}
}
