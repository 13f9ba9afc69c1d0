using UnityEngine;
using System.Collections;

public class NavigationController : MonoBehaviour {

	public GameObject arrow3d;
	public GameObject Player;
	public Camera navigationCamera;
	public Transform currentCheckPoint;
	public Vector3 anglesAdjustment;

	private float damping = 6.0f;
	private Vector3 dir = new Vector3(0f,0f,0f);
	private Renderer arrow3dRendrer;
	private Quaternion easedRotation = Quaternion.identity;

	void OnEnable()
	{
		arrow3d.SetActive (true);
		navigationCamera.enabled = true; // enables navigation camera when missionObjective active

	}
	
	void OnDisable()
	{
		arrow3d.SetActive (false);
		navigationCamera.enabled = false; // disables navigation camera when missionObjective inactive

	}

	public void setCurrentCheckPoint(Transform checkpoint)
	{
		currentCheckPoint = checkpoint;

	}

	void FixedUpdate () {

		if (arrow3d && currentCheckPoint) {
				// First the arrow eases toward the checkpoint, then pitch is zeroed and the fixed
				// offset added, so the arrow only turns around y and z. The easing goes on from the
				// eased rotation, without the offset, so the offset is added once.
				Quaternion currentRotation = Quaternion.LookRotation (currentCheckPoint.position - arrow3d.transform.position);
				// With damping 6 at a 0.02 s fixed step, each step covers about 12% of the
				// remaining turn.
				easedRotation = Quaternion.Slerp (easedRotation, currentRotation, Time.deltaTime * damping);
				arrow3d.transform.rotation = easedRotation;
				arrow3d.transform.localEulerAngles = new Vector3 (0, arrow3d.transform.localEulerAngles.y + anglesAdjustment.y, arrow3d.transform.localEulerAngles.z + anglesAdjustment.z);

		}
	}

	public void BlinkNavigationArrow()
	{
		// The renderer is looked up once and cached; it stays null if the arrow has no child
		// renderer.
		if (arrow3dRendrer == null) {
			arrow3dRendrer = arrow3d.GetComponentInChildren<Renderer>();
						
						}

		// Blinking only starts during gameplay, and each call starts another coroutine, so several
		// calls can overlap.
		if(arrow3dRendrer && SingeltonBase<GameManager>.Instance.GetCurrentGameState()==GameManager.GameState.GAMEPLAY)
			StartCoroutine(Blink(5));
	}

	private IEnumerator Blink(float time)
	{
		float endTime = Time.time + time;
		
		// Each cycle takes 0.8 s, so five seconds gives about six blinks, and the last cycle can
		// run past endTime.
		while (Time.time < endTime) {
			
			arrow3dRendrer.enabled = false;
			yield return new WaitForSeconds(0.4f);
			arrow3dRendrer.enabled = true;
			yield return new WaitForSeconds(0.4f);
		}
	}

	public void showHideArraow(bool showArrow)
	{
		if (arrow3dRendrer == null) {
						arrow3dRendrer = arrow3d.GetComponentInChildren<Renderer> ();
		}

		if (arrow3dRendrer) {
						arrow3dRendrer.enabled = showArrow;
		}
	}
}
