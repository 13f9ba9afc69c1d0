/*
 * BulletAnimation spawns the bulletShellWithCamera prefab at this object's position and rotation.
 */
using UnityEngine;

public class LastBulletShot : MonoBehaviour
{
	public GameObject bulletShellWithCamera;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void BulletAnimation()
	{
		Transform transform = Object.Instantiate(bulletShellWithCamera.transform, base.transform.position, base.transform.rotation) as Transform;
	}
}
