/*
 * Picks the current offer package by mission number and shows its health kit, gun and shield
 * sprites, price and discount. Missions up to 5 use GameManager.Packages[0] and 6 to 10 use
 * Packages[1]; for higher numbers currentPackage keeps whatever value it already had.
 */
using UnityEngine;

public class PackageController : MonoBehaviour {

	public GameObject Gun;
	public GameObject Shield;
	public GameObject MedicalKit;
	public GameObject Price;
	public GameObject percentOFF;
	int MissionNo;
	void Start () {
		MissionNo = UserPrefs.currentMissionNo;
		setPackage ();
	}
	
	void Update () {
	
	}

	private void setPackage ()
	{
		if (UserPrefs.currentMissionNo <= 5) {
			SingeltonBase<GameManager>.Instance.currentPackage = SingeltonBase<GameManager>.Instance.Packages [0];
		} else if (UserPrefs.currentMissionNo >= 6 && UserPrefs.currentMissionNo <= 10) {
			SingeltonBase<GameManager>.Instance.currentPackage = SingeltonBase<GameManager>.Instance.Packages [1];
		}
		MedicalKit.GetComponent<UISprite> ().spriteName = SingeltonBase<GameManager>.Instance.currentPackage.medicalKit.SpriteName;
		// MakePixelPerfect after each sprite change resizes the widget to that sprite's native
		// size.
		MedicalKit.GetComponent<UISprite> ().MakePixelPerfect ();
		// The MP5 sprite is moved to a fixed local x and y, keeping its z, before its sprite is
		// set.
		if (SingeltonBase<GameManager>.Instance.currentPackage.gun.Name == "MP5") {
			Gun.transform.localPosition = new Vector3 (144.4f, -5.8f, Gun.transform.localPosition.z);
		}
		Gun.GetComponent<UISprite> ().spriteName = SingeltonBase<GameManager>.Instance.currentPackage.gun.SpriteName;
		Gun.GetComponent<UISprite> ().MakePixelPerfect ();
		Shield.GetComponent<UISprite> ().spriteName = SingeltonBase<GameManager>.Instance.currentPackage.shield.SpriteName;
		Shield.GetComponent<UISprite> ().MakePixelPerfect ();
		// Shows the package's stored price, which is the discounted value only when
		// calculatePackagePrice has run.
		Price.GetComponent<UILabel> ().text = string.Empty + SingeltonBase<GameManager>.Instance.currentPackage.price;
		percentOFF.GetComponent<UILabel> ().text = SingeltonBase<GameManager>.Instance.currentPackage.percentOff + "% OFF";
	}

}
