using UnityEngine;

public abstract class EnemyState : MonoBehaviour
{
	public abstract void execute(GameObject enemy);
	/// <summary>
	/// Returns a whole number from 1 to maxValue; for example, 3 gives 1, 2 or 3.
	/// </summary>
	public int getRandomNumber(float maxValue)
	{
		int randomNumber = (int)Mathf.Floor(Random.Range(1f, maxValue+1.0f));

		return randomNumber;
	}
}
