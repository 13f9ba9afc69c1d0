using UnityEngine;

public class TargetCreator : MonoBehaviour {

	public GameObject target;
	
	// Use this for initialization
	void Start () {
		// Spawns a copy every two seconds at a fixed world position, with the first copy after two
		// seconds.
		InvokeRepeating("createTarget",2,2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void createTarget () {
		GameObject targetCopy = Instantiate(target, new Vector3(-5,0.7f,-2.5f),transform.rotation   ) as GameObject;
        // Activated here, so the template itself may be kept inactive.
        targetCopy.SetActive(true);
	}
}
