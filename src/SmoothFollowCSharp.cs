/*
 * After the other updates each frame, places this object distance units behind target, along a yaw
 * that eases toward the target's yaw. Its height eases toward the target's height plus height, and
 * it then looks at target; without a target it does nothing.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCSharp : MonoBehaviour
{
	public Transform target;

	public float distance = 10f;

	public float height = 5f;

	public float heightDamping = 2f;

	public float rotationDamping = 3f;

	private void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		float y = target.eulerAngles.y;
		float y2 = target.position.y + height;
		float eulerAngles = base.transform.eulerAngles.y;
		float num = base.transform.position.y;
		// LerpAngle takes the short way around 360 degrees; with damping 3 at 60 fps, each frame
		// closes 5% of the remaining angle.
		eulerAngles = Mathf.LerpAngle(eulerAngles, y, rotationDamping * Time.deltaTime);
		num = Mathf.Lerp(num, y2, heightDamping * Time.deltaTime);
		Quaternion quaternion = Quaternion.Euler(0f, eulerAngles, 0f);
		base.transform.position = target.position;
		base.transform.position -= quaternion * Vector3.forward * distance;
		base.transform.position = new Vector3(base.transform.position.x, num, base.transform.position.z);
		base.transform.LookAt(target);
	}
}
