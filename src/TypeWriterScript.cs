using UnityEngine;

/// <summary>
/// Sits on the object tagged "InstructionLabel" (and the briefing label): types a text into the UILabel on
/// its object one letter a frame while enabled, and turns itself off once the whole text shows, which is why
/// its callers enable it again with each text.
/// </summary>
public class TypeWriterScript : MonoBehaviour {

	string textToType = string.Empty;
	int lettersShown;

	public void displayInstruction(string text)
	{
		// A hide still pending from an earlier text would clear this one.
		CancelInvoke("hide");
		textToType = text;
		lettersShown = 0;
		GetComponent<UILabel>().text = string.Empty;
	}

	void Update()
	{
		if(lettersShown < textToType.Length)
		{
			lettersShown++;
			GetComponent<UILabel>().text = textToType.Substring(0, lettersShown);
		}
		else
		{
			enabled = false;
		}
	}

	/// <summary>
	/// Clears the label after time seconds (scaled time), stopping the typing if it is still running.
	/// </summary>
	public void HideText(float time)
	{
		Invoke("hide", time);
	}

	void hide()
	{
		textToType = string.Empty;
		lettersShown = 0;
		GetComponent<UILabel>().text = string.Empty;
	}
}
