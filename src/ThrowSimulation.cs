/*
 * Moves this object forward at speed each frame and, when isDestroyAble is set, destroys it once
 * its lifetime or distance runs out. Unlike Bullet, dist is not restored on enable. Each enable
 * schedules playSound 0.3 seconds later, which picks a random impact clip and pitch.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThrowSimulation : MonoBehaviour
{
	private float spawnTime;

	private Transform tr;

	public float speed = 50f;

	private float rotation = 90f;

	public float lifeTime = 1.5f;

	public float dist = 10000f;

	public GameObject axeTrow;

	public List<AudioClip> m_ImpactSounds = new List<AudioClip>();

	public AudioSource m_Audio;

	public Vector2 SoundImpactPitch = new Vector2(1f, 1.5f);

	public bool isDestroyAble = true;

	private void OnEnable()
	{
		tr = base.transform;
		spawnTime = Time.time;
		base.Invoke("playSound", 0.3f);
	}

	private void OnCollisionEnter(Collision collision)
	{
	}

	private void playSound()
	{
		if (m_ImpactSounds.Count > 0)
		{
			// Pitch is scaled by timeScale, so the defaults 1–1.5 become 0.3–0.45 while the time
			// scale is 0.3.
			m_Audio.pitch = Random.Range(SoundImpactPitch.x, SoundImpactPitch.y) * Time.timeScale;
			m_Audio.clip = m_ImpactSounds[Random.Range(0, m_ImpactSounds.Count)];
			m_Audio.Stop();
			m_Audio.Play();
		}
	}

	private void Update()
	{
		rotation += 600f * Time.deltaTime;
		rotation %= 360f;
		tr.position += tr.forward * speed * Time.deltaTime;
		dist -= speed * Time.deltaTime;
		if (Time.time > spawnTime + lifeTime || dist < 0f)
		{
			if (isDestroyAble)
			{
				Object.Destroy(base.gameObject);
			}
		}
	}
}
