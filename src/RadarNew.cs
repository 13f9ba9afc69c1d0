/*
 * Draws a screen-space radar with immediate-mode GUI. Start sizes the radar and its icons from the
 * screen width and places it on screen. It builds small solid-colour textures, generates a ringed
 * background for non-textured types, and takes the first object tagged radarCenterTag as the
 * centre. OnGUI draws the background, then blips for the Enemies list kept by AddEnemy and
 * RemoveEnemy, and for objects found each call by radarBlip2Tag and radarBlip3Tag. It then draws
 * the player marker, with its overlay rotated by the difference between body and camera yaw.
 * drawBlip converts each world offset into a zoomed, rotated screen offset.
 */
using System.Collections.Generic;
using UnityEngine;

public class RadarNew : MonoBehaviour
{
	public enum RadarLocations
	{
		TopLeft = 0,
		TopCenter = 1,
		TopRight = 2,
		BottomLeft = 3,
		BottomCenter = 4,
		BottomRight = 5,
		Left = 6,
		Center = 7,
		Right = 8,
		Custom = 9,
		CustomRatios = 10
	}

	public enum RadarTypes
	{
		Textured = 0,
		Round = 1,
		Transparent = 2
	}

	public RadarNew.RadarLocations radarLocation = RadarNew.RadarLocations.BottomCenter;

	public Vector2 radarLocationCustom;

	public RadarNew.RadarTypes radarType = RadarNew.RadarTypes.Round;

	public Texture2D radarTexture;

	public Color radarBackgroundA = new Color(255f, 255f, 0f);

	public Color radarBackgroundB = new Color(0f, 255f, 255f);

	public float radarSize = 0.2f;

	public float radarZoom = 0.6f;

	public Color radarCenterColor = new Color(255f, 255f, 255f);

	public Texture2D centerTexture;

	public Color radarBlip1Color = new Color(0f, 0f, 255f);

	public Texture2D enemyTexture;

	public Texture2D civilianTexture;

	public Texture2D ObjectiveTexture;

	public Color radarBlip2Color = new Color(0f, 255f, 0f);

	public Color radarBlip3Color = new Color(255f, 0f, 0f);

	private GameObject _centerObject;

	private int _radarWidth;

	private int _radarHeight;

	private Vector2 _radarCenter;

	private Texture2D _radarCenterTexture;

	private Texture2D _radarBlip1Texture;

	private Texture2D _radarBlip2Texture;

	private Texture2D _radarBlip3Texture;

	public bool radarCenterActive;

	public Texture2D radarCentreTexture;

	public float iconSize = 25f;

	public GameObject PlayerCamera;

	public GameObject PlayerBodyDirection;

	public string radarCenterTag;

	public float delta_radarCenterx;

	public float delta_radarCentery;

	public float delta_radarCenterx1;

	public float delta_radarCentery1;

	public bool radarBlip1Active;

	public string radarBlip1Tag;

	public bool radarBlip2Active;

	public string radarBlip2Tag;

	public bool radarBlip3Active;

	public string radarBlip3Tag;

	public List<GameObject> Enemies;

	public bool DEV_MODE;

	public void AddEnemy(GameObject go)
	{
		Enemies.Add(go);
	}

	public void RemoveEnemy(GameObject go)
	{
		Enemies.Remove(go);
	}

	private void Start()
	{
		float num = (float)Screen.width;
		// Icons are 3% of the screen width, truncated, but never below 25: a width of 1920 gives
		// 57, while 800 gives 24, which is raised to 25.
		iconSize = (float)((int)(num * 3f / 100f));
		if (iconSize < 25f)
		{
			iconSize = 25f;
		}
		// The radar is square and spans radarSize of the screen width, so 0.2 of 1920 gives 384
		// pixels.
		_radarWidth = (int)((float)Screen.width * radarSize);
		_radarHeight = _radarWidth;
		setRadarLocation();
		_radarCenterTexture = new Texture2D(3, 3, TextureFormat.ARGB32, false);
		_radarBlip1Texture = new Texture2D(3, 3, TextureFormat.ARGB32, false);
		_radarBlip2Texture = new Texture2D(3, 3, TextureFormat.ARGB32, false);
		_radarBlip3Texture = new Texture2D(3, 3, TextureFormat.ARGB32, false);
		CreateBlipTexture(_radarCenterTexture, radarCenterColor);
		CreateBlipTexture(_radarBlip1Texture, radarBlip1Color);
		CreateBlipTexture(_radarBlip2Texture, radarBlip2Color);
		CreateBlipTexture(_radarBlip3Texture, radarBlip3Color);
		// Any type other than Textured replaces radarTexture with generated rings; Transparent
		// builds them too, but OnGUI never draws them.
		if (radarType != 0)
		{
			radarTexture = new Texture2D(_radarWidth, _radarHeight, TextureFormat.ARGB32, false);
			CreateRoundTexture(radarTexture, radarBackgroundA, radarBackgroundB);
		}
		GameObject[] array = GameObject.FindGameObjectsWithTag(radarCenterTag);
		// At least one object must carry radarCenterTag, or indexing the empty result throws.
		_centerObject = array[0];
	}

	private void Update()
	{
		// Recomputing every frame lets location changes made in the inspector take effect while
		// running.
		if (DEV_MODE)
		{
			setRadarLocation();
		}
	}

	private void OnGUI()
	{
		if (radarType != RadarNew.RadarTypes.Transparent)
		{
			Rect position = new Rect(_radarCenter.x - (float)(_radarWidth / 2), _radarCenter.y - (float)(_radarHeight / 2), (float)_radarWidth, (float)_radarHeight);
			GUI.DrawTexture(position, radarTexture);
		}
		if (radarBlip1Active)
		{
			foreach (GameObject enemy in Enemies)
			{
				drawBlip(enemy, enemyTexture);
			}
		}
		if (radarBlip2Active)
		{
			// The tag searches run on every OnGUI call, and Unity makes several such calls per
			// frame for layout and repaint.
			GameObject[] array = GameObject.FindGameObjectsWithTag(radarBlip2Tag);
			GameObject[] array2 = array;
			foreach (GameObject go in array2)
			{
				drawBlip(go, civilianTexture);
			}
		}
		if (radarBlip3Active)
		{
			GameObject[] array3 = GameObject.FindGameObjectsWithTag(radarBlip3Tag);
			GameObject[] array4 = array3;
			foreach (GameObject go2 in array4)
			{
				drawBlip(go2, ObjectiveTexture);
			}
		}
		if (radarCenterActive)
		{
			Rect position2 = new Rect(_radarCenter.x - delta_radarCenterx, _radarCenter.y - delta_radarCentery, iconSize, iconSize);
			Rect position3 = new Rect(_radarCenter.x - delta_radarCenterx1, _radarCenter.y - delta_radarCentery1, 50f, 90f);
			GUI.DrawTexture(position2, centerTexture);
			// RotateAroundPivot alters GUI.matrix for the draws that follow in this call. The
			// centre icon has already been drawn, so only radarCentreTexture turns. For example, a
			// body yaw of 90 and a camera yaw of 30 rotate it 60 degrees about the radar centre.
			GUIUtility.RotateAroundPivot(PlayerBodyDirection.transform.eulerAngles.y - PlayerCamera.transform.eulerAngles.y, new Vector2(_radarCenter.x, _radarCenter.y));
			if ((bool)radarCentreTexture)
			{
				GUI.DrawTexture(position3, radarCentreTexture);
			}
		}
	}

	private void drawBlip(GameObject go, Texture2D blipTexture)
	{
		if ((bool)_centerObject)
		{
			Vector3 position = _centerObject.transform.position;
			Vector3 position2 = go.transform.position;
			// Full 3D distance, used only for the range check; the drawn offset uses x and z
			// alone.
			float num = Vector3.Distance(position, position2);
			// Offsets run from the target to the centre. A target 10 units along +x with zoom 0.6
			// and camera yaw 0 gives num2 = -6, which the rect subtracts, so the blip lands 6
			// pixels right of centre.
			float num2 = position.x - position2.x;
			float num3 = position.z - position2.z;
			num2 *= radarZoom;
			num3 *= radarZoom;
			float num4 = num2;
			float num5 = num3;
			// Rotates the zoomed offset by the camera's yaw, with the constant converting degrees
			// to radians, so the radar's orientation follows the camera heading.
			num2 = num4 * Mathf.Cos(0.0174532924f * PlayerCamera.transform.eulerAngles.y) - num5 * Mathf.Sin(0.0174532924f * PlayerCamera.transform.eulerAngles.y);
			num3 = num4 * Mathf.Sin(0.0174532924f * PlayerCamera.transform.eulerAngles.y) + num5 * Mathf.Cos(0.0174532924f * PlayerCamera.transform.eulerAngles.y);
			// Blips beyond the radius are skipped: at a width of 384 and zoom 0.6 the limit is 382
			// × 0.5 / 0.6 ≈ 318 world units, which maps to 191 pixels.
			if ((double)num <= (double)(float)(_radarWidth - 2) * 0.5 / (double)radarZoom)
			{
				// The icon is centred on the blip's place.
				Rect position3 = new Rect(_radarCenter.x - num2 - iconSize / 2f, _radarCenter.y + num3 - iconSize / 2f, iconSize, iconSize);
				GUI.DrawTexture(position3, blipTexture);
			}
		}
	}

	private void CreateBlipTexture(Texture2D tex, Color c)
	{
		Color[] pixels = new Color[9] { c, c, c, c, c, c, c, c, c };
		tex.SetPixels(pixels, 0);
		tex.Apply();
	}

	private void CreateRoundTexture(Texture2D tex, Color a, Color b)
	{
		Color black = Color.black;
		// Ring step is a quarter of the radius, so a width of 384 gives a radius of 192 and
		// 48-pixel rings.
		int num = _radarWidth / 2 / 4;
		// The whole square is cleared to black first, so the corners outside the largest circle
		// stay black.
		for (int i = 0; i < _radarWidth; i++)
		{
			for (int j = 0; j < _radarWidth; j++)
			{
				tex.SetPixel(i, j, black);
			}
		}
		// Circles are drawn from largest to smallest, each painting over the middle of the last,
		// which gives alternating rings a, b, a, b at radii 192, 144, 96 and 48.
		for (int num2 = 4; num2 > 0; num2--)
		{
			if (num2 % 2 == 0)
			{
				black = a;
			}
			else
			{
				black = b;
			}
			DrawFilledCircle(tex, _radarWidth / 2, _radarHeight / 2, num2 * num, black);
		}
		tex.Apply();
	}

	private void DrawFilledCircle(Texture2D tex, int cx, int cy, int r, Color c)
	{
		// For each column offset i in [-r, r), rows are filled out to the chord half-height
		// sqrt(r² − i²), truncated to an integer.
		for (int i = -r; i < r; i++)
		{
			int num = (int)Mathf.Sqrt(r * r - i * i);
			for (int j = -num; j < num; j++)
			{
				tex.SetPixel(i + cx, j + cy, c);
			}
		}
	}

	/// <summary>
	/// Each case yields the radar's centre in GUI coordinates, with y counted down from the top.
	/// Integer division halves the sizes, and TopRight and BottomCenter add fixed pixel margins.
	/// </summary>
	private void setRadarLocation()
	{
		if (radarLocation == RadarLocations.TopLeft)
		{
			_radarCenter = new Vector2(_radarWidth / 2, _radarHeight / 2);
		}
		else if (radarLocation == RadarLocations.TopCenter)
		{
			_radarCenter = new Vector2(Screen.width / 2, _radarHeight / 2);
		}
		else if (radarLocation == RadarLocations.TopRight)
		{
			_radarCenter = new Vector2(Screen.width - _radarWidth / 2 - 15, _radarHeight / 2 + 15);
		}
		else if (radarLocation == RadarLocations.Left)
		{
			_radarCenter = new Vector2(_radarWidth / 2, Screen.height / 2);
		}
		else if (radarLocation == RadarLocations.Center)
		{
			_radarCenter = new Vector2(Screen.width / 2, Screen.height / 2);
		}
		else if (radarLocation == RadarLocations.Right)
		{
			_radarCenter = new Vector2(Screen.width - _radarWidth / 2, Screen.height / 2);
		}
		else if (radarLocation == RadarLocations.BottomLeft)
		{
			_radarCenter = new Vector2(_radarWidth / 2, Screen.height - _radarHeight / 2);
		}
		else if (radarLocation == RadarLocations.BottomCenter)
		{
			_radarCenter = new Vector2(Screen.width / 2, Screen.height - _radarHeight / 2 - 10);
		}
		else if (radarLocation == RadarLocations.BottomRight)
		{
			_radarCenter = new Vector2(Screen.width - _radarWidth / 2, Screen.height - _radarHeight / 2);
		}
		else if (radarLocation == RadarLocations.Custom)
		{
			_radarCenter = radarLocationCustom;
		}
		else if (radarLocation == RadarLocations.CustomRatios)
		{
			// CustomRatios reads radarLocationCustom as screen fractions, so (0.5, 0.5) is the
			// screen centre; Custom reads it as pixels.
			_radarCenter = new Vector2((float)Screen.width * radarLocationCustom.x, (float)Screen.height * radarLocationCustom.y);
		}
	}
}
