using UnityEngine;
using ZombieCityNamespace;
/// <summary>
/// Manage visibilty.
/// Attach this script to the enemy GameObject to manage What happens when an Enemy is not visible to the camera
/// </summary>
public class ManageVisibilty : MonoBehaviour
{
		public EnemyController enemyController;
		
		void OnBecameInvisible()
		{
			enemyController.isVisible = false;
		}
		
		void OnBecameVisible()
		{
			// On becoming visible the enemy leaves the radar. The cleared flag lets it register
			// again later. Needs enemyWave and its minimission set.
			enemyController.enemyWave.minimission.radarNew.RemoveEnemy(enemyController.gameObject);

			enemyController.isRegisterdInRadar = false;

			enemyController.isVisible = true;
		}
}
