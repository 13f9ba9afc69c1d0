using UnityEngine;

public class BulletShell : MonoBehaviour {
    public float speed;
    public GameObject bulletShell;
    // Use this for initialization
	void Start () {
        // Overrides any Inspector value for speed at start.
        speed = 130;
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void Bullet()
    {
        // Spawned here with a fixed 90 degree yaw, then pushed along this object's forward.
        Transform bullet = GameObject.Instantiate(bulletShell.transform, transform.position, Quaternion.Euler(0,90,0)) as Transform;
        bullet.gameObject.GetComponent<Rigidbody>().AddForce(transform.forward * speed);
    }
}
