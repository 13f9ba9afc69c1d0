/*
 * Loops a scale pulse on every layer each time this component is enabled; Start deactivates
 * Container if one is assigned.
 */
using UnityEngine;

public class BlinkWave : MonoBehaviour {
	
	public GameObject[] Layers;
	public GameObject Container;
	public int LayersOffest = 50;
	public float time = 1.0f;

	void Start () {
		if(Container)Container.SetActive (false);
	}
	
	void OnEnable () {
		scaleUp();
	}
	
	public void scaleUp()
	{
		for( int i = 0; i < Layers.Length; i++ )
		{
			// The target is the current local scale plus LayersOffest, so a scale of 1 goes to 51;
			// ignoring time scale keeps it pulsing while the game is paused.
			iTween.ScaleTo(Layers[i], 
			               iTween.Hash("x", Layers[i].transform.localScale.x + LayersOffest, 
			            "y", Layers[i].transform.localScale.y + LayersOffest, 
			            "time", time, 
			            "delay", 0.5f,
			            "looptype", iTween.LoopType.loop,
			            "islocal", true, 
			            "ignoretimescale", true));
		}
	}
	
}
