/*
 * Flies this object toward UserPrefs.hitRaycastPoint in slow motion. Start hides the aim target
 * and disables player controls. FixedUpdate pulls the object toward the point by a fraction that
 * grows with elapsed time, and sets Time.timeScale from that fraction. Within 2 units of the point
 * it hides every renderer, waits 2.5 seconds, then destroys itself and restores a time scale of 1.
 */
using System.Collections;
using UnityEngine;

public class LastBulletAnimation : MonoBehaviour
{
	private float startTime;

	/// <summary>
	/// Static and filled only while zero, so the first enabled instance fixes the length that every
	/// later instance shares.
	/// </summary>
	public static float journeyLength;

	private bool disableAnimation;

	public static float speed = 0.8f;

	public static bool startRainOnLastBullet;

	public ParticleSystem rain;

	private float timeScale;

	public Renderer MyRenderer;

	private void OnEnable()
	{
		if (journeyLength == 0f)
		{
			journeyLength = Vector3.Distance(base.transform.position, UserPrefs.hitRaycastPoint);
		}
	}

	private void Start()
	{
		startTime = Time.time;
		disableAnimation = false;
		SingeltonBase<MenuManager>.Instance.showHideAimTarget(false);
		speed = 0.25f;
		Vector3 forward = UserPrefs.hitRaycastPoint - base.transform.position;
		Quaternion quaternion = Quaternion.LookRotation(forward);
		Quaternion rotation = base.transform.rotation;
		rotation.Set(quaternion.x + 1f, base.transform.rotation.y, base.transform.rotation.z, base.transform.rotation.w);
		SingeltonBase<MenuManager>.Instance.DisablePlayerControls(true);
	}

	private void FixedUpdate()
	{
		Vector3 forward = UserPrefs.hitRaycastPoint - base.transform.position;
		Quaternion quaternion = Quaternion.LookRotation(forward);
		float x = base.transform.rotation.x;
		if (quaternion.x > base.transform.rotation.x)
		{
			x += 0.2f;
		}
		else if (quaternion.x < base.transform.rotation.x)
		{
			x -= 0.2f;
		}
		else
		{
			x = 0f;
		}
		Quaternion rotation = base.transform.rotation;
		rotation.Set(x, base.transform.rotation.y, base.transform.rotation.z, base.transform.rotation.w);
		float value = (Time.time - startTime) * 1f;
		// Example: with journeyLength 100, speed 0.25 and 1 second elapsed, num is 0.0025, which
		// sets timeScale to 0.3; speed itself rises by 0.01 each fixed step until it reaches 1.
		float num = value / journeyLength * speed;
		if (speed < 1f)
		{
			speed += 0.01f;
		}
		// Between 0.015 and 0.04 the time scale is left as it is; from 0.075 it snaps to 1, along
		// with speed.
		if (num >= 0f && num <= 0.015f)
		{
			Time.timeScale = 0.3f;
		}
		else if (num > 0.04f && num < 0.075f)
		{
			if (Time.timeScale < 0.8f)
			{
				Time.timeScale += 0.02f;
			}
		}
		else if (num >= 0.075f && num <= 1f)
		{
			Time.timeScale = 1f;
			speed = 1f;
		}
		// Lerping from the current position, each step covers num of the remaining gap, so the
		// approach slows as the point nears.
		base.transform.position = Vector3.Lerp(base.transform.position, UserPrefs.hitRaycastPoint, num);
		if (Vector3.Distance(base.transform.position, UserPrefs.hitRaycastPoint) < 2f && !disableAnimation)
		{
			disableAnimation = true;
			MyRenderer.enabled = false;
			Renderer[] componentsInChildren = base.gameObject.GetComponentsInChildren<Renderer>();
			foreach (Renderer renderer in componentsInChildren)
			{
				renderer.enabled = false;
			}
			StartCoroutine(DestroyBullet());
		}
	}

	private IEnumerator DestroyBullet()
	{
		// WaitForSeconds counts scaled time, so the delay stretches while timeScale is below 1.
		yield return new WaitForSeconds(2.5f);
		Object.Destroy(base.gameObject);
		Time.timeScale = 1f;
	}
}
