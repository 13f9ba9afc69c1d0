/*
 * Holds a player object reference set in the Inspector.
 */
using UnityEngine;

public class PlayerCreator : MonoBehaviour
{
        
    public GameObject player;

}
