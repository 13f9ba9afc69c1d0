using UnityEngine;

public class CameraShake : MonoBehaviour {


    public Transform camTransform;

    // How long the object should shake for.
    public float shakeDuration = 0f;

    // Amplitude of the shake. A larger value shakes the camera harder.
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    Vector3 originalPos;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        // Captured on each enable; the shake always returns the camera to this local position.
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            // With decreaseFactor 1 the duration counts down in real seconds; 2 halves the shake
            // time.
            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            // Also runs every idle frame, so the camera is pinned to originalPos whenever no shake
            // is active.
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
