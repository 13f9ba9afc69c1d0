/*
 * Each frame sets the camera's field of view to the current weapon's zoom while the static aim
 * flag is on, and to 40 otherwise. Shoot casts a ray through the viewport centre and stores the
 * hit point in UserPrefs.hitRaycastPoint. Body and Head hits spawn blood, count a hit and are
 * remembered for LastAnimationHit, while ShootingTarget bodies are pushed.
 */
using UnityEngine;

public class SoldierCameraCS : MonoBehaviour
{
	public GameObject bloodParticles;

	public static bool aim;

	private RaycastHit hitTransformRef;

	private void Start()
	{
	}

	private void Update()
	{
		if (aim)
		{
			GetComponent<Camera>().fieldOfView = WeaponController.currentWeapon.ZoomValue;
		}
		else
		{
			GetComponent<Camera>().fieldOfView = 40f;
		}
	}

	public void HitTarget()
	{
		Ray ray = GetComponent<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f, 0f));
		Debug.DrawRay(ray.origin, ray.direction * 100f, Color.yellow);
		// A miss returns before hitRaycastPoint is written, so the previous point stays.
		if (!Physics.Raycast(ray, out var hitInfo))
		{
			return;
		}
		UserPrefs.hitRaycastPoint = hitInfo.point;
		if (hitInfo.collider.transform.tag == "Body")
		{
			hitTransformRef = hitInfo;
			Debug.Log("hitting");
			Object.Instantiate(bloodParticles, hitInfo.point, Quaternion.identity);
			MissionManager.IncrimentTotalHits();
		}
		else if (hitInfo.collider.transform.tag == "Head")
		{
			hitTransformRef = hitInfo;
			Debug.Log("Headshot");
			Object.Instantiate(bloodParticles, hitInfo.point, Quaternion.identity);
			MissionManager.IncrimentTotalHits();
		}
		else if (hitInfo.collider.transform.tag == "ShootingTarget")
		{
			hitInfo.transform.gameObject.GetComponent<Rigidbody>().AddForce(100f, 0f, 100f);
		}
	}

	public void Shoot()
	{
		HitTarget();
	}

	/// <summary>
	/// Before any Body or Head hit, hitTransformRef is a default RaycastHit, so the blood appears
	/// at the world origin.
	/// </summary>
	public void LastAnimationHit()
	{
		Object.Instantiate(bloodParticles, hitTransformRef.point, Quaternion.identity);
	}
}
