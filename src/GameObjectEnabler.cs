/*
 * Seven seconds after Start, turns on the UILabel component of every GameObject in objects.
 */
using UnityEngine;

public class GameObjectEnabler : MonoBehaviour
{
	public GameObject[] objects;
	public float timeToActive;

	void Start () 
	{
		Invoke("activeGameobjects",7);
	}

	void activeGameobjects()
	{
		for(int i =0 ; i<objects.Length;i++)
		{
			objects[i].GetComponent<UILabel>().enabled = true;
		}
	}

}
