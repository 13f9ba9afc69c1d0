/*
 * Base for enemy behaviour components started by execute; getRandomNumber returns a whole number
 * from 1 to floor(maxValue).
 */
using UnityEngine;

public abstract class EnemyState : MonoBehaviour
{
	public abstract void execute(GameObject enemy);
	public int getRandomNumber(float maxValue)
	{
		int randomNumber = Random.Range(1, (int)maxValue + 1);

		return randomNumber;
	}
}
