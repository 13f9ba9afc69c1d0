/*
 * Waits three seconds after Start and then explodes once. It spawns the small effect at its own
 * position, asks GameManager for the explosion sound and clears Mission.IsFireFirst. It adds an
 * effect on every nearby collider tagged Explode or ShootingTarget, then destroys itself.
 */
using UnityEngine;

public class GernadeExplosion : MonoBehaviour
{
	public Transform smallExplosion;

	public Transform largeExplosion;

	private float creationTime;

	public GameObject bloodParticles;

	private int lifeTime = 3;

	private void Start()
	{
		creationTime = Time.time;
	}

	private void Update()
	{
		if (!(Time.time > creationTime + (float)lifeTime))
		{
			return;
		}
		Vector3 position = base.transform.position;
		Object.Instantiate(smallExplosion, base.transform.position, Quaternion.identity);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.EXPLOSIONSOUND);
		if (Mission.IsFireFirst)
		{
			Mission.IsFireFirst = false;
		}
		// Radius 5 around the grenade; an object with several colliders in range gets one effect
		// per collider.
		Collider[] array = Physics.OverlapSphere(position, 5f);
		for (int i = 0; i < array.Length; i++)
		{
			Debug.Log("Collider name   :   " + array[i].gameObject.name);
			if (array[i].gameObject.tag == "Explode" || array[i].gameObject.tag == "ShootingTarget")
			{
				Object.Instantiate(smallExplosion, array[i].gameObject.transform.position, Quaternion.identity);
			}
		}
		Object.Destroy(base.gameObject);
	}
}
