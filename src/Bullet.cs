/*
 * Moves a pooled projectile straight ahead each frame and returns it to ObjectPoolNew when its
 * lifetime or travel distance runs out, or when it hits something. Awake copies the inspector
 * value of dist into range, and OnEnable restores dist from range, so each reuse starts with the
 * full distance. Hits on the object named Ground, or on colliders tagged Wood or Concrete, also
 * spawn a matching impact effect at the first contact point.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	private float spawnTime;

	private Transform tr;

	private bool isCollisionEnable;

	public float speed = 50f;

	public Transform orignator;

	private bool isDeactivated;

	public float lifeTime = 1.5f;

	public float dist = 10000f;

	private float range;

	private int hitProbability = 50;

	private int randNo;

	private void Awake()
	{
		range = dist;
	}

	/// <summary>
	/// Pooled objects are reused, so all per-shot state, the distance left included, is reset on
	/// every enable rather than in Start.
	/// </summary>
	private void OnEnable()
	{
		tr = base.transform;
		dist = range;
		spawnTime = Time.time;
		isCollisionEnable = false;
		isDeactivated = false;
		randNo = Random.Range(0, 100);
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.name.Equals("Ground"))
		{
			ObjectPoolNew.instance.PoolObject(base.gameObject);
			Object.Instantiate(Resources.Load("effects/impactDirt"), collision.contacts[0].point, Quaternion.Euler(-90f, 0f, 0f));
		}
		else if (collision.collider.CompareTag("Wood"))
		{
			ObjectPoolNew.instance.PoolObject(base.gameObject);
			Object.Instantiate(Resources.Load("effects/impactWood"), collision.contacts[0].point, Quaternion.Euler(180f, 0f, 0f));
		}
		else if (collision.collider.CompareTag("Concrete"))
		{
			ObjectPoolNew.instance.PoolObject(base.gameObject);
			Object.Instantiate(Resources.Load("effects/impactConcrete"), collision.contacts[0].point, Quaternion.Euler(180f, 0f, 0f));
		}
		if (collision.collider.name.Equals("Civilian"))
		{
			ObjectPoolNew.instance.PoolObject(base.gameObject);
		}
		if (isCollisionEnable)
		{
			ObjectPoolNew.instance.PoolObject(base.gameObject);
		}
	}

	private void Update()
	{
		// For the first 0.02 seconds after enable, only Ground, Wood, Concrete or Civilian hits
		// return the bullet; any other contact is ignored until isCollisionEnable turns true.
		if (Time.time > spawnTime + 0.02f)
		{
			isCollisionEnable = true;
		}
		tr.position += tr.forward * speed * Time.deltaTime;
		// With the defaults (speed 50, dist 10000, lifeTime 1.5) the time check ends the flight
		// first, after about 75 units, long before the 200 seconds the distance would allow.
		dist -= speed * Time.deltaTime;
		if (Time.time > spawnTime + lifeTime || dist < 0f)
		{
			ObjectPoolNew.instance.PoolObject(base.gameObject);
		}
	}
}
