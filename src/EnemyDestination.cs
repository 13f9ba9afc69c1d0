using UnityEngine;

/// <summary>
/// Marks a place zombies may walk to. MiniMission.getEnemyDestination looks for colliders carrying this part
/// on layer 2 (Ignore Raycast) around an enemy.
/// </summary>
public class EnemyDestination : MonoBehaviour {
}
