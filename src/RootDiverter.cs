/*
 * Enables one NavMeshObstacle at a time, moving through them in order; each WaitToDivert schedules
 * the next switch 1.8 seconds later.
 */
using UnityEngine;

public class RootDiverter : MonoBehaviour {


	public NavMeshObstacle[] listObstacle;

	int startIndex = 0;

	bool isChangingState=false;
	// Use this for initialization
	void Start () 
	{
		switchState();
		
	}

	public void WaitToDivert()
	{
        // While a switch is pending, extra calls are ignored.
        if (isChangingState == false)
        {
            isChangingState = true;
            Invoke("switchState", 1.8f);
        }
	}

	void switchState()
	{
		isChangingState=false;
		for(int i=0;i<listObstacle.Length;i++)
		{
			if(startIndex==i)
			{
				listObstacle[startIndex].enabled=true;
			}
			else
			{
				listObstacle[i].enabled=false;
			}
		}

		startIndex++;
		// The index wraps around: with three obstacles it runs 0, 1, 2, 0.
		startIndex=startIndex%listObstacle.Length;
	}
}
