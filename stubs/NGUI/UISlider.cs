// Stands in for NGUI's UISlider: holds a value from 0 to 1 (value, and its older name sliderValue). When the value
// changes it sends functionName ("OnSliderChange") with the new value to eventReceiver (its own object when unset).
// A foreground widget, when set, shows the value as its width along fullSize.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	[SerializeField] float mValue = 1f;

	/// <summary>Object told of each change; null means the slider's own object.</summary>
	public GameObject eventReceiver;
	/// <summary>Method called on eventReceiver with the new value (float).</summary>
	public string functionName = "OnSliderChange";
	/// <summary>Optional bar that shows the value: its width is value times fullSize.</summary>
	public UIWidget foreground;
	public int fullSize = 100;

	/// <summary>Slider position, 0 to 1.</summary>
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (foreground != null) foreground.width = Mathf.RoundToInt(fullSize * v);
			if (!string.IsNullOrEmpty(functionName))
			{
				GameObject receiver = eventReceiver != null ? eventReceiver : gameObject;
				receiver.SendMessage(functionName, mValue, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>The same as value (NGUI's older name).</summary>
	public float sliderValue { get { return value; } set { this.value = value; } }
}
