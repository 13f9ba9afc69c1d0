/*
 * Pressing K saves a screenshot as a PNG in Application.persistentDataPath. Files are named by a
 * counter that starts at 0 for each component instance, so earlier files named 0.png, 1.png and so
 * on are overwritten.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class ScreenShot : MonoBehaviour
{
	private int count;

	private void Update()
	{
		if (Input.GetKeyDown("k"))
		{
			StartCoroutine(ScreenshotEncode());
		}
	}

	private IEnumerator ScreenshotEncode()
	{
		// ReadPixels needs the finished frame, so the capture waits for the end of the frame.
		yield return new WaitForEndOfFrame();
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		texture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0);
		texture.Apply();
		yield return 0;
		byte[] bytes = texture.EncodeToPNG();
		File.WriteAllBytes(Path.Combine(Application.persistentDataPath, count + ".png"), bytes);
		count++;
		Object.DestroyObject(texture);
	}
}
