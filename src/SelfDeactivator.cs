/*
 * Each time it is enabled, it waits time seconds and then pools or deactivates its object.
 */
using UnityEngine;

public class SelfDeactivator : MonoBehaviour {

	public float time=1;
	public bool isDeactiveByPooling=true;
	void OnEnable () {
		Invoke("deactivate",time );
	}
	void deactivate()
	{
		if(isDeactiveByPooling)
		ObjectPoolNew.instance.PoolObject(gameObject );
		else
		gameObject.SetActive(false);
	}
}
