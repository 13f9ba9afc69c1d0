/*
 * After PutCarOnFire and a delay of timeToSetCareOnFire seconds, hides this car, shows the fire
 * and burned-car objects, and freezes the car's rigidbody.
 */
using UnityEngine;

public class CarToFire : MonoBehaviour {


    public float timeToSetCareOnFire;
    public GameObject fire;
    Quaternion rot;
    public GameObject BurnedCar;
	// Use this for initialization
	void Start () {
        // Saved at Start and restored just before activation, so the fire appears with its
        // starting rotation.
        rot = fire.transform.rotation;
	}

    public void PutCarOnFire()
    {
        Invoke("setCarOnFire", timeToSetCareOnFire);
    }

    void setCarOnFire()
    {
        fire.transform.rotation = rot;
        fire.SetActive(true);
        BurnedCar.SetActive(true);
        GetComponent<Renderer>().enabled = false;
        GetComponent<Rigidbody>().mass = 1000;
        GetComponent<Rigidbody>().isKinematic = true;
        
    }
	// Update is called once per frame
	void Update () {

	}
}
