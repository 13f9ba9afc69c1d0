using UnityEngine;
using TapjoyUnity;

public class TapjoyEventHandler : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Subscribes in Start, so only connect results after this object starts are logged.
		Tapjoy.OnConnectSuccess += HandleConnectSuccess;
		Tapjoy.OnConnectFailure += HandleConnectFailure;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void HandleConnectSuccess ()
	{
		Debug.Log("Tapjoy Connect Success");
	}
	
	public void HandleConnectFailure ()
	{
		Debug.Log("Tapjoy Connect Failure");
	}

}
