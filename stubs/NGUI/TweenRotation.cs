// Stands in for NGUI's TweenRotation: tweens the object's local rotation between two sets of Euler angles, angle by
// angle, so a tween from 0 to 360 makes a whole turn (see UITweener).
using UnityEngine;

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }

	protected override void OnUpdate(float factor, bool isFinished) { value = Quaternion.Euler(from + (to - from) * factor); }
}
