/*
 * Fills the briefing for the current mission from MissionManager.mission: cash reward, one or two
 * targets with sprite and kill count, and a random hint. The second target is hidden first and
 * shown again only when the mission lists two names.
 */
using UnityEngine;

public class MissionStatsController : MonoBehaviour {
	
	public UILabel hintLabel;
	public GameObject DinoSprite1;
	public GameObject DinoSprite2;
	public GameObject Target1;
	public GameObject Target2;
	public GameObject Cash;
	public UIPanel panel;

	/// <summary>
	/// Indexed in setStats by each target name's hash code.
	/// </summary>
	string[] dinosSprites = new string[]{"VELOCIRAPTOR","TYRANNOSAURAS","STEGOSAURAS","SPINOSAURAS",
		"PARASAUROLOPHUS","DIPLODOCUS","COMPSOGNATHUS","ELEPHANT","WOLF","LION","TIGER",
		"BEAR","STAG","CHEETAH","HONEYBADGER","BUFFALO","HARE","FOX","ZEBRA","RHINOSAURAS","RABBIT"};

	string[] hints = new string[]{"Keep your distance with the Dino. If you go too close, they'll notice you",
		"Use your Digital Distance Finder. It will tell you how close your target Dino is",
		"If you are being attacked, try to take a headshot in order to do max damage",
		"Sometimes running is your last resort to save your life",
		"Carnivorous Dinos will attack if you go inside their alert range",
		"Herbivorous Dinos will not attack even if you go pretty close to them",
		"Herbivorous Dinos may attack you if you shoot them, so be careful",
		"Always equip the recommended weapon if you want to survive in this Jungle",
		"Dinos are very clever. They'll detect you if you go too close"};

	// Use this for initialization
	void Start () {
		setStats();
		setPanelSeting();
	}


	void setPanelSeting()
	{
	}

	public void setStats()
	{
		DinoSprite2.SetActive (false);
		Target2.SetActive (false);

		// currentMissionNo starts at 1 while MissionManager.mission is zero-based, so mission 2 is
		// read from index 1.
		int myCash = MissionManager.mission[UserPrefs.currentMissionNo-1].cashToEarn;
		Cash.GetComponent<UILabel>().text = "EARN "+myCash+" CASH";

		// The first name's GetHashCode is the index into dinosSprites, so it must fall between 0
		// and 20 or the lookup throws.
		DinoSprite1.GetComponent<UISprite>().spriteName = dinosSprites[MissionManager.mission[UserPrefs.currentMissionNo-1].DinoNames[0].GetHashCode()];
		DinoSprite1.GetComponent<UISprite>().MakePixelPerfect();

		// The count and the name's ToString are joined with two spaces on each side of the count,
		// giving "Kill  3  " followed by the name.
		Target1.GetComponent<UILabel>().text = "Kill  "+ MissionManager.mission[UserPrefs.currentMissionNo-1].Targets[0]+"  "+ MissionManager.mission[UserPrefs.currentMissionNo-1].DinoNames[0].ToString();

		if(MissionManager.mission[UserPrefs.currentMissionNo-1].DinoNames.Length == 2)
		{


			DinoSprite2.SetActive (true);
			DinoSprite2.GetComponent<UISprite>().spriteName = dinosSprites[MissionManager.mission[UserPrefs.currentMissionNo-1].DinoNames[1].GetHashCode()];
			DinoSprite2.GetComponent<UISprite>().MakePixelPerfect();

			Target2.SetActive (true);
			Target2.GetComponent<UILabel>().text = "Kill  "+ MissionManager.mission[UserPrefs.currentMissionNo-1].Targets[1]+"  "+ MissionManager.mission[UserPrefs.currentMissionNo-1].DinoNames[1].ToString();
			
		}
		if(hintLabel)
			hintLabel.text = hints [Random.Range (0, hints.Length)];
	}


}
