/*
 * Shows one gun from gunsList at a time at target's position and spins it about the up axis at 20
 * degrees per second; Space steps to the next gun.
 */
using UnityEngine;

public class GunController : MonoBehaviour 
{
	public GameObject[] gunsList;
	int weaponId;
	public Transform target;
	public GameObject targetToRotate; 
	// Use this for initialization
	void Start () 
	{
		switchGun();
	}
	
	void switchGun()
	{
		for(int i =0 ; i < gunsList.Length;i++)
		{
			if(weaponId == i)
			{
				gunsList[i].SetActive(true);
				gunsList[i].transform.position = target.position;
				targetToRotate = gunsList[i].gameObject;
			}
			
			else
			{
				gunsList[i].SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if(Input.GetKeyUp(KeyCode.Space))
		{
			weaponId +=1;
			// Wraps the index, so with three guns it cycles 0, 1, 2, 0.
			weaponId = weaponId % (gunsList.Length);
			switchGun();
		}
		
		if(targetToRotate)
		{
			targetToRotate.transform.Rotate (Vector3.up * Time.deltaTime * 20);
		}
	}
}
