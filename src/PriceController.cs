/*
 * Holds a cash amount set on the component and writes it, followed by " Cash", into a label at
 * start.
 */
using UnityEngine;

public class PriceController : MonoBehaviour {
	public int Cash;
	public GameObject CashLable;
	
	void Start () {
		CashLable.GetComponent<UILabel> ().text = Cash + " Cash";
	}

	void Update () {
	
	}

	public void setCashBox(){
	}
}
