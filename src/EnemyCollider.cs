/*
 * When contact with an object tagged Head ends, sets downSpeed to 4 on the EnemyController found
 * on that object or its parents.
 */
using UnityEngine;

public class EnemyCollider : MonoBehaviour {

    void OnCollisionExit(Collision other)
    {
        if (other.gameObject.CompareTag("Head"))
        {
            EnemyController enemyController = other.gameObject.GetComponentInParent<EnemyController>();
            enemyController.downSpeed = 4.0f;
        }
    }
}
