/*
 * Component whose Start, FixedUpdate and pause handlers are all empty.
 */
using UnityEngine;

public class NotificationsManager : MonoBehaviour
{
    void Start()
    {
    }

    void FixedUpdate()
    {
    }

    private void OnApplicationPause(bool pauseStatus)
    {
    }
}
