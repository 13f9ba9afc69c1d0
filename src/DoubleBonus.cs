/*
 * Holds the two sprites that show a double-gift day's prizes.
 */
using UnityEngine;

public class DoubleBonus : MonoBehaviour {

	public UISprite item1;
	public UISprite item2;
}
