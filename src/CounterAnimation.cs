using UnityEngine;

/// <summary>
/// On a result label of the mission end menu: counts the label's number up from a start value to a target
/// over frames.
/// </summary>
public class CounterAnimation : MonoBehaviour {

	// The count takes this many frames whatever the number, so a large cash reward counts as fast as a few
	// kills.
	public int countFrames = 30;

	long target;
	long current;
	long step;

	public void StartCounter(long target, int start)
	{
		this.target = target;
		current = start;
		step = (target - start) / countFrames;
		if(step < 1)
		{
			step = 1;
		}
		GetComponent<UILabel>().text = current.ToString();
	}

	void Update()
	{
		if(current < target)
		{
			current += step;
			if(current > target)
			{
				current = target;
			}
			GetComponent<UILabel>().text = current.ToString();
		}
	}
}
