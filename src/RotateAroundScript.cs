/*
 * Swings this object around targetPoint on the world up axis at 4 degrees per second. It pauses
 * for 4 seconds and reverses whenever its local yaw rises above 210 or falls below 150.
 */
using UnityEngine;

public class RotateAroundScript : MonoBehaviour
{
	public Transform targetPoint;

	private bool isRotatinLeft;

	private bool isWaiting;

	private float speed = 4f;

	private float limit;

	private void FixedUpdate()
	{
		if (isRotatinLeft && !isWaiting)
		{
			base.transform.RotateAround(targetPoint.position, Vector3.up, speed * Time.deltaTime);
			if (base.transform.localEulerAngles.y > 210f)
			{
				isRotatinLeft = false;
				isWaiting = true;
				Invoke("disAbleWaiting", 4f);
			}
		}
		else if (!isWaiting)
		{
			base.transform.RotateAround(targetPoint.position, Vector3.up, (0f - speed) * Time.deltaTime);
			// Local yaw wraps into 0–360, so an object starting at 0 turns down through 359 to 149
			// before its first reversal.
			if (base.transform.localEulerAngles.y < 150f)
			{
				isRotatinLeft = true;
				isWaiting = true;
				Invoke("disAbleWaiting", 4f);
			}
		}
	}

	private void disAbleWaiting()
	{
		isWaiting = false;
	}
}
