/*
 * Sends trigger entries by colliders tagged LLeg to the linked RootDiverter.
 */
using UnityEngine;

public class RootDiverterComponent : MonoBehaviour 
{
	public RootDiverter rootDiverter;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("LLeg"))
		{
			rootDiverter.WaitToDivert();
		}
	}
}
