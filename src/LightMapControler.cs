/*
 * At Start, replaces each scene lightmap with a new entry whose far lightmap is the texture at the
 * same index in lightTextureArray, which must hold at least that many textures.
 */
using UnityEngine;

public class LightMapControler : MonoBehaviour {
	
	public Texture2D[] lightTextureArray;
	private UnityEngine.LightmapData[] lightmaparray;
	
	// Use this for initialization
	void Start () {
		lightmaparray = LightmapSettings.lightmaps;
		
		for(int i =0 ; i < lightmaparray.Length;i++)
		{
			UnityEngine.LightmapData lightData = new UnityEngine.LightmapData();
			lightData.lightmapFar = lightTextureArray[i];
			lightmaparray[i] = lightData;
			lightData = null;
		}
		
		LightmapSettings.lightmaps = lightmaparray;
	}
}
