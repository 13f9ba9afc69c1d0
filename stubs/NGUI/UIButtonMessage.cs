// Stands in for NGUI's UIButtonMessage: forwards a tap (the "OnClick" message the host sends to the tapped object) to
// target's method functionName. The tapped GameObject is passed when that method takes one (the engine's SendMessage
// picks the method whose parameter fits, else the one without parameters). With includeChildren the target's children
// get it too.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress, OnRelease }

	/// <summary>Object whose method is called; null means this object.</summary>
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;

	void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }

	void OnPress(bool pressed)
	{
		if (!enabled) return;
		if ((pressed && trigger == Trigger.OnPress) || (!pressed && trigger == Trigger.OnRelease)) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject go = target != null ? target : gameObject;
		if (includeChildren) go.BroadcastMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
