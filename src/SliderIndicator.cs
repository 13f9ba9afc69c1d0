using UnityEngine;

/// <summary>
/// Page marker of the missions grid: one highlight per mission page.
/// </summary>
public class SliderIndicator : SingeltoBaseDestroy<SliderIndicator> {

	// Mission 1's highlight first.
	public GameObject[] indicators;

	/// <summary>
	/// Moves the highlight from page previous to page current (both count from 1).
	/// </summary>
	public void Set(int previous, int current)
	{
		indicators[previous - 1].SetActive(false);
		indicators[current - 1].SetActive(true);
	}
}
