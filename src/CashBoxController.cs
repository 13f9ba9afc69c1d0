using UnityEngine;

public class CashBoxController : MonoBehaviour
{
	public GameObject[] CashPanels;
	void Start ()
	{
		getCashBox ();
	}

	int Min (int[] numbers)
	{
		int min = numbers [0], MinIndex = 0;
		for (int i = 0; i<numbers.Length; i++) {
			if (min > numbers [i]) {
				MinIndex = i;
				min = numbers [i];
			}
		}
		return MinIndex;
	}

	/// <summary>
	/// Sets the cash box based on the decision by getCashBox
	/// </summary>
	public void setCashBox (int index)
	{
		CashPanels [index].SetActive (true);
	}

	/// <summary>
	/// gets the cash box which is minimum
	/// </summary>
	public void getCashBox ()
	{
		int[] difference = new int[4];
		// The same package price is subtracted from every entry, so Min picks the panel with the
		// smallest Cash. Ties keep the lower index.
		for (int i = 0; i < CashPanels.Length; i++) {
			difference [i] = CashPanels [i].GetComponent<PriceController> ().Cash - SingeltonBase<GameManager>.Instance.currentPackage.price;
		
		}
		int index = Min (difference);
		setCashBox (index);
	}
}
