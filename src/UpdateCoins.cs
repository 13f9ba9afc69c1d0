/*
 * Copies the stored total cash into this object's label once at start.
 */
using UnityEngine;

public class UpdateCoins : MonoBehaviour
{

    void Start()
    {
        this.GetComponent<UILabel>().text = UserPrefs.totalCash.ToString();
    }

    void Update()
    {
    }

}
