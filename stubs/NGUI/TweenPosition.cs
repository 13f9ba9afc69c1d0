// Stands in for NGUI's TweenPosition: tweens the object's local position (world position with worldSpace) from
// "from" to "to" (see UITweener).
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace = false;

	public Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }
}
