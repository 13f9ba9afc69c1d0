// Stands in for NGUI's UIButton: the sprites a button shows when normal, hovered and pressed. The sprite is the
// UISprite of tweenTarget (or of the button's own object). A press shows pressedSprite, the release normalSprite, and
// setting normalSprite shows it at once while the button is not pressed.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;
	public bool isEnabled = true;
	[SerializeField] string mNormalSprite = "";
	[SerializeField] string mHoverSprite = "";
	[SerializeField] string mPressedSprite = "";
	[SerializeField] string mDisabledSprite = "";
	bool mPressed;

	public string normalSprite { get { return mNormalSprite; } set { mNormalSprite = value; if (!mPressed) Show(value); } }
	public string hoverSprite { get { return mHoverSprite; } set { mHoverSprite = value; } }
	public string pressedSprite { get { return mPressedSprite; } set { mPressedSprite = value; if (mPressed) Show(value); } }
	public string disabledSprite { get { return mDisabledSprite; } set { mDisabledSprite = value; } }

	UISprite Target()
	{
		if (gameObject == null) return null;
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		return go.GetComponent<UISprite>();
	}

	void Show(string sprite)
	{
		if (string.IsNullOrEmpty(sprite)) return;
		UISprite s = Target();
		if (s != null) s.spriteName = sprite;
	}

	void OnPress(bool pressed)
	{
		if (!enabled || !isEnabled) return;
		mPressed = pressed;
		Show(pressed ? mPressedSprite : mNormalSprite);
	}

	void OnHover(bool over)
	{
		if (!enabled || !isEnabled || mPressed) return;
		Show(over ? mHoverSprite : mNormalSprite);
	}
}
