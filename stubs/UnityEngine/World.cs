// Stand-in for the Unity engine (UnityEngine): physics as simple geometry against the colliders' bounds, navigation that
// walks straight to its destination, and animation, audio and rendering parts that hold and record their values.
// Trigger and collision messages are sent by the host or a test, not computed. Missing art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// ---------------- physics ----------------
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
	public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }
	public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
		public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
		/// <summary>
		/// Unknown names give -1 here, and 1 &lt;&lt; -1 sets the sign bit; repeated names are
		/// summed, not ORed. Unity skips unknown names.
		/// </summary>
		public static int GetMask(params string[] layers) { return layers.Sum(l => 1 << NameToLayer(l)); }
	}

	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger;
		public Material material, sharedMaterial;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		// The collider's box in world space.
		public virtual Bounds bounds { get { return new Bounds(transform.position, lossy(Vector3.one)); } }
		protected Vector3 lossy(Vector3 size) { Vector3 s = transform.lossyScale; return new Vector3(Mathf.Abs(s.x * size.x), Mathf.Abs(s.y * size.y), Mathf.Abs(s.z * size.z)); }
		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Physics.Hit(this, ray, maxDistance, out hit); }
		public Vector3 ClosestPointOnBounds(Vector3 p) { return bounds.ClosestPoint(p); }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		/// <summary>
		/// Rotation is ignored, so the box stays axis-aligned and is only scaled, whereas Unity's
		/// bounds enclose the rotated box.
		/// </summary>
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), lossy(size)); } }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), lossy(Vector3.one * radius * 2)); } }
	}
	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		public int direction = 1;
		public override Bounds bounds
		{
			get
			{
				Vector3 size = Vector3.one * radius * 2;
				size[direction] = Mathf.Max(height, radius * 2);
				return new Bounds(transform.TransformPoint(center), lossy(size));
			}
		}
	}
	/// <summary>
	/// Its bounds fall back to the unit box at the transform, where Unity uses the mesh.
	/// </summary>
	public class MeshCollider : Collider { public bool convex; public Mesh sharedMesh; }
	public class CharacterController : Collider
	{
		public Vector3 center, velocity;
		public float radius = 0.5f, height = 2, stepOffset, slopeLimit;
		public bool isGrounded = true;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), lossy(new Vector3(radius * 2, height, radius * 2))); } }
		/// <summary>
		/// Moves by the full motion with no collision. SimpleMove keeps the vertical part and adds
		/// no gravity, unlike Unity's CharacterController.
		/// </summary>
		public int Move(Vector3 motion) { transform.position += motion; return 0; }
		public bool SimpleMove(Vector3 speed) { transform.position += speed * Time.deltaTime; return true; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public float mass = 1, drag, angularDrag = 0.05f;
		public bool isKinematic, useGravity = true, detectCollisions = true, freezeRotation;
		public RigidbodyConstraints constraints;
		public CollisionDetectionMode collisionDetectionMode;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>
		/// Velocity changes during the call, not at Unity's next physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			velocity += mode == ForceMode.Impulse ? force / mass : mode == ForceMode.VelocityChange ? force
				: mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime : force / mass * Time.fixedDeltaTime;
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.TransformDirection(force), mode); }
		/// <summary>
		/// Does nothing, so angularVelocity never changes; in Unity, torque spins the body.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwards = 0, ForceMode mode = ForceMode.Force)
		{
			Vector3 d = transform.position - position;
			if (d.magnitude <= radius) AddForce((d.normalized + Vector3.up * upwards) * force * (1 - d.magnitude / radius), mode);
		}
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void MoveRotation(Quaternion r) { transform.rotation = r; }
		public void Sleep() { velocity = Vector3.zero; }
		public void WakeUp() { }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public struct ContactPoint { public Vector3 point, normal; public Collider thisCollider, otherCollider; }

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Vector3 relativeVelocity;
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = ~IgnoreRaycastLayer, AllLayers = ~0;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static IEnumerable<Collider> Colliders(int mask)
		{
			return Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (mask & (1 << c.gameObject.layer)) != 0);
		}
		/// <summary>
		/// Every collider is tested as its axis-aligned bounds box, so spheres and capsules are hit
		/// on box faces, unlike Unity's exact shapes.
		/// </summary>
		internal static bool Hit(Collider c, Ray ray, float maxDistance, out RaycastHit hit)
		{
			float d;
			hit = new RaycastHit();
			Bounds b = c.bounds;
			// As in Unity, a ray does not hit a collider it starts inside.
			if (b.Contains(ray.origin) || !b.IntersectRay(ray, out d) || d > maxDistance) return false;
			hit.point = ray.GetPoint(d);
			hit.distance = d;
			hit.collider = c;
			Vector3 local = hit.point - b.center, n = Vector3.zero;
			float best = -1;
			for (int i = 0; i < 3; i++)
			{
				float f = b.extents[i] > 0 ? Mathf.Abs(local[i]) / b.extents[i] : 0;
				if (f > best) { best = f; n = Vector3.zero; n[i] = Mathf.Sign(local[i]); }
			}
			hit.normal = n;
			return true;
		}
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider c in Colliders(layerMask))
			{
				RaycastHit h;
				if (Hit(c, ray, maxDistance, out h)) hits.Add(h);
			}
			// Sorted nearest first; Unity gives RaycastAll hits in no set order.
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return RaycastAll(new Ray(origin, direction), maxDistance, layerMask);
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
			hit = hits.FirstOrDefault();
			return hits.Length > 0;
		}
		public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Raycast(ray, out hit, maxDistance, layerMask);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(start, end - start), out hit, (end - start).magnitude, layerMask);
		}
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit hit;
			return Linecast(start, end, out hit, layerMask);
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
		{
			// Tested against bounds boxes, not the colliders' real shapes as in Unity.
			return Colliders(layerMask).Where(c => c.bounds.SqrDistance(position) <= radius * radius).ToArray();
		}
		/// <summary>
		/// Both do nothing, since nothing here simulates collisions.
		/// </summary>
		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true) { }
		public static void IgnoreLayerCollision(int a, int b, bool ignore = true) { }
	}

	// ---------------- navigation (old API, namespace UnityEngine) ----------------
	public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, angularSpeed = 120, acceleration = 8, stoppingDistance, radius = 0.5f, height = 2, baseOffset;
		public bool updateRotation = true, updatePosition = true, autoBraking = true, isStopped;
		public ObstacleAvoidanceType obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		public int avoidancePriority = 50;
		[NonSerialized] Vector3 m_Destination;
		[NonSerialized] bool m_HasPath;
		public Vector3 velocity;
		public Vector3 destination { get { return m_Destination; } set { SetDestination(value); } }
		/// <summary>
		/// Every destination is accepted at once as a straight path, so pathPending is never true
		/// and isOnNavMesh always is; Unity computes a path on the NavMesh.
		/// </summary>
		public bool SetDestination(Vector3 target) { m_Destination = target; m_HasPath = true; return true; }
		public bool hasPath { get { return m_HasPath; } }
		public bool pathPending { get { return false; } }
		public bool isOnNavMesh { get { return true; } }
		public float remainingDistance { get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0; } }
		public Vector3 nextPosition { get { return transform.position; } }
		public void Stop() { isStopped = true; }
		public void Stop(bool stopUpdates) { isStopped = true; }
		public void Resume() { isStopped = false; }
		public void ResetPath() { m_HasPath = false; }
		public bool Warp(Vector3 p) { transform.position = p; return true; }
		// Walks straight to the destination at its speed.
		internal override void EngineUpdate()
		{
			velocity = Vector3.zero;
			if (!m_HasPath || isStopped) return;
			Vector3 d = m_Destination - transform.position;
			d.y = 0;
			if (d.magnitude <= Mathf.Max(stoppingDistance, 0.01f)) return;
			// Full speed from the first frame with no acceleration or braking, and the rotation
			// below snaps to face the target without using angularSpeed, unlike Unity's agent.
			Vector3 step = d.normalized * Mathf.Min(speed * Time.deltaTime, d.magnitude - stoppingDistance);
			velocity = Time.deltaTime > 0 ? step / Time.deltaTime : Vector3.zero;
			if (updatePosition) transform.position += step;
			if (updateRotation && d.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(d);
		}
	}
	public class NavMeshObstacle : Behaviour { public bool carving; public float radius = 0.5f, height = 2; public Vector3 center, size = Vector3.one; }

	// ---------------- animation ----------------
	public class RuntimeAnimatorController : Object { }
	public class AnimatorOverrideController : RuntimeAnimatorController
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public AnimationClip this[string name] { get { AnimationClip c; return clips.TryGetValue(name, out c) ? c : null; } set { clips[name] = value; } }
	}
	public class AnimationClip : Object { public float length = 1; public bool legacy; public WrapMode wrapMode; }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }

	public struct AnimatorStateInfo
	{
		internal string m_Name;
		public float normalizedTime, length;
		public bool IsName(string name) { return m_Name == name || (m_Name != null && m_Name.EndsWith("." + name)); }
		/// <summary>
		/// Hashes come from .NET string hashing of the name given to Play, not from Unity's
		/// Animator.StringToHash, and all three hashes are the same value.
		/// </summary>
		public int fullPathHash { get { return m_Name == null ? 0 : m_Name.GetHashCode(); } }
		public int shortNameHash { get { return fullPathHash; } }
		public int nameHash { get { return fullPathHash; } }
	}

	// Keeps the parameters it was given and the state it was told to play; there is no state machine.
	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1;
		public bool applyRootMotion;
		public AnimatorCullingMode cullingMode;
		public Avatar avatar;
		[NonSerialized] public Dictionary<string, object> parameters = new Dictionary<string, object>();
		[NonSerialized] string m_State;
		[NonSerialized] float m_StateTime;
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		/// <summary>
		/// dampTime and deltaTime are ignored, so the value is set at once where Unity eases toward
		/// it.
		/// </summary>
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void ResetTrigger(string name) { parameters.Remove(name); }
		public void Play(string state, int layer = -1, float normalizedTime = 0) { m_State = state; m_StateTime = Time.time; }
		public void CrossFade(string state, float duration, int layer = -1, float normalizedTime = 0) { Play(state); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			// normalizedTime is the Time.time seconds since Play; with length fixed at 1, this
			// equals the fraction played whatever the clip.
			return new AnimatorStateInfo { m_Name = m_State, normalizedTime = Time.time - m_StateTime, length = 1 };
		}
		public void SetLayerWeight(int layer, float weight) { }
		public void Rebind() { }
	}
	public class Avatar : Object { }

	public class AnimationState { public string name; public float speed = 1, time, length = 1, normalizedTime, weight; public WrapMode wrapMode; public bool enabled; public AnimationClip clip; }
	public class Animation : Behaviour, System.Collections.IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		[NonSerialized] Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		[NonSerialized] string m_Playing;
		/// <summary>
		/// An unknown name creates and keeps a new state here; Unity returns null for a clip the
		/// Animation lacks.
		/// </summary>
		public AnimationState this[string name] { get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name }; return s; } }
		public bool Play() { return Play(clip != null ? clip.name : ""); }
		/// <summary>
		/// Always true, even with no such clip, where Unity returns false.
		/// </summary>
		public bool Play(string name) { m_Playing = name; return true; }
		public void CrossFade(string name, float fade = 0.3f) { Play(name); }
		public void Stop() { m_Playing = null; }
		public void Stop(string name) { if (m_Playing == name) m_Playing = null; }
		public bool isPlaying { get { return m_Playing != null; } }
		public bool IsPlaying(string name) { return m_Playing == name; }
		public System.Collections.IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
	}

	// ---------------- audio ----------------
	public class AudioClip : Object { public float length = 1; public int samples, channels = 1, frequency = 44100; }

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	// Remembers what it played; an audible sound is printed by the host.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, spatialBlend, minDistance = 1, maxDistance = 500, panStereo, dopplerLevel = 1;
		public bool loop, mute, playOnAwake = true, ignoreListenerPause, ignoreListenerVolume, bypassEffects;
		public int priority = 128;
		public AudioRolloffMode rolloffMode;
		[NonSerialized] public List<string> played = new List<string>();
		[NonSerialized] float m_StartedAt = -1;
		[NonSerialized] AudioClip m_Playing;
		public float time;
		public bool isPlaying
		{
			// Ends by the clock: a clip counts as playing until its length divided by pitch has
			// passed in real time since Play.
			get { return m_Playing != null && (loop || Time.realtimeSinceStartup - m_StartedAt < m_Playing.length / Mathf.Max(0.01f, Mathf.Abs(pitch))); }
		}
		void Record(AudioClip c)
		{
			if (c == null) return;
			played.Add(c.name);
			if (!mute && volume > 0 && AudioListener.volume > 0 && !AudioListener.pause) Host.Print("Sound: " + c.name);
		}
		public void Play() { m_Playing = clip; m_StartedAt = Time.realtimeSinceStartup; Record(clip); }
		/// <summary>
		/// The delay is ignored and the clip starts now, unlike Unity.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		public void PlayOneShot(AudioClip c) { Record(c); }
		public void PlayOneShot(AudioClip c, float volumeScale) { Record(c); }
		public void Stop() { m_Playing = null; }
		public void Pause() { m_Playing = null; }
		/// <summary>
		/// UnPause keeps the old start time, so the paused span still counts against the clip's
		/// length.
		/// </summary>
		public void UnPause() { m_Playing = clip; }
		/// <summary>
		/// Prints even when the listener is muted or paused, and creates no temporary object as
		/// Unity does.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume = 1) { if (c != null) Host.Print("Sound: " + c.name); }
		internal override void EngineAwake() { if (playOnAwake && clip != null) Play(); }
	}

	// ---------------- rendering ----------------
	public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }
	public class Texture : Object { public int width = 1, height = 1; public FilterMode filterMode; public TextureWrapMode wrapMode; }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public class Texture2D : Texture
	{
		[NonSerialized] Color[] pixels = new Color[1];
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		/// <summary>
		/// Out-of-range coordinates read as clear here, whereas Unity clamps or repeats them by the
		/// texture's wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) { return x >= 0 && y >= 0 && x < width && y < height ? pixels[y * width + x] : Color.clear; }
		/// <summary>
		/// Does nothing, as no screen is read.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		public void SetPixels(Color[] colors, int miplevel = 0)
		{
			if (colors.Length != width * height) throw new UnityException("SetPixels called with invalid number of pixels in the array");
			pixels = (Color[])colors.Clone();
		}
		public void Apply() { }
		/// <summary>
		/// An empty array, not PNG data.
		/// </summary>
		public byte[] EncodeToPNG() { return new byte[0]; }
	}
	public class RenderTexture : Texture { }
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		public Material() { }
		public Material(Material source) { if (source != null) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; name = source.name; } }
		public Material(Shader shader) { this.shader = shader; }
		[NonSerialized] Dictionary<string, object> props = new Dictionary<string, object>();
		public void SetColor(string n, Color c) { if (n == "_Color") color = c; props[n] = c; }
		public Color GetColor(string n) { object v; return n == "_Color" ? color : props.TryGetValue(n, out v) ? (Color)v : Color.white; }
		public void SetFloat(string n, float f) { props[n] = f; }
		public float GetFloat(string n) { object v; return props.TryGetValue(n, out v) ? (float)v : 0; }
		public void SetTexture(string n, Texture t) { props[n] = t; }
		/// <summary>
		/// True for any name, whatever the shader.
		/// </summary>
		public bool HasProperty(string n) { return true; }
	}
	public class Mesh : Object { public Vector3[] vertices = new Vector3[0]; public Bounds bounds; }
	public class Sprite : Object { }
	public class Font : Object { }
	public class TextAsset : Object { public string text = ""; public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } } }

	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public Material sharedMaterial;
		public Material[] sharedMaterials = new Material[0];
		public bool isVisible = true, receiveShadows, castShadows;
		public int lightmapIndex = -1, sortingOrder;
		/// <summary>
		/// Returns the shared material itself, so changes reach every user of it; Unity hands back
		/// a copy for this renderer.
		/// </summary>
		public Material material { get { return sharedMaterial ?? (sharedMaterial = new Material()); } set { sharedMaterial = value; } }
		public Material[] materials { get { if (sharedMaterials.Length == 0) sharedMaterials = new[] { material }; return sharedMaterials; } set { sharedMaterials = value; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; public Transform[] bones = new Transform[0]; public Transform rootBone; }
	public class LineRenderer : Renderer { public void SetPosition(int i, Vector3 p) { } public void SetVertexCount(int n) { } public void SetWidth(float a, float b) { } }
	public class TrailRenderer : Renderer { public float time; }
	public class MeshFilter : Component { public Mesh mesh, sharedMesh; }

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	// A perspective camera: the rays and points the game asks for, from its transform, field of view and the screen.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth, orthographicSize = 5;
		public bool orthographic;
		public int cullingMask = -1;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor = Color.black;
		public Rect rect = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture;
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go != null ? go.GetComponent<Camera>() : null; } }
		public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray(); } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public Ray ViewportPointToRay(Vector3 p)
		{
			// Always a perspective ray from the camera position, even with orthographic set; Unity
			// starts the ray on the near plane.
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 local = new Vector3((p.x * 2 - 1) * h * aspect, (p.y * 2 - 1) * h, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
		public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0)); }
		public Vector3 WorldToViewportPoint(Vector3 world)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (Mathf.Abs(local.z) < 1e-6f) local.z = 1e-6f;
			return new Vector3((local.x / (local.z * h * aspect) + 1) / 2, (local.y / (local.z * h) + 1) / 2, local.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 v = WorldToViewportPoint(world);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ScreenPointToRay(p).GetPoint(p.z); }
		public Vector3 ViewportToWorldPoint(Vector3 p) { return ViewportPointToRay(p).GetPoint(p.z); }
		public void Render() { }
	}

	public enum LightType { Spot, Directional, Point }
	public class Light : Behaviour { public float intensity = 1, range = 10, spotAngle = 30; public Color color = Color.white; public LightType type; }

	public class ParticleSystem : Component
	{
		[NonSerialized] bool m_Playing;
		public bool loop = true, playOnAwake = true, enableEmission = true;
		public float duration = 1, startSpeed = 1, startSize = 1, startLifetime = 1, emissionRate = 10, playbackSpeed = 1;
		public Color startColor = Color.white;
		public int particleCount;
		public void Play() { m_Playing = true; }
		public void Play(bool withChildren) { m_Playing = true; }
		public void Stop() { m_Playing = false; }
		public void Stop(bool withChildren) { m_Playing = false; }
		public void Pause() { m_Playing = false; }
		public void Clear() { particleCount = 0; }
		public void Emit(int count) { particleCount += count; }
		public bool isPlaying { get { return m_Playing; } }
		public bool isStopped { get { return !m_Playing; } }
	}
	public class ParticleEmitter : Component { public bool emit; }

	public class LightmapData { public Texture2D lightmapFar, lightmapNear; }
	public static class LightmapSettings { public static LightmapData[] lightmaps = new LightmapData[0]; }
	public static class RenderSettings { public static Material skybox; public static bool fog; public static Color fogColor, ambientLight; public static float fogDensity; }
	/// <summary>
	/// The level is always 0, and setting it does nothing.
	/// </summary>
	public static class QualitySettings { public static int vSyncCount, antiAliasing; public static int GetQualityLevel() { return 0; } public static void SetQualityLevel(int l) { } }

	public class GUIElement : Behaviour { }
	public class TextMesh : Component { public string text = ""; public Color color = Color.white; public int fontSize; public Font font; }
	public class UnityException : Exception { public UnityException() { } public UnityException(string message) : base(message) { } }
	public static class GUIUtility { public static void RotateAroundPivot(float angle, Vector2 pivot) { } }
	public class GUIText : GUIElement { public string text = ""; public Color color = Color.white; public int fontSize; public Font font; public Material material; }
	public class GUITexture : GUIElement { public Texture texture; public Color color; public Rect pixelInset; }

	// Immediate-mode GUI of OnGUI: there is no screen to draw on; DrawTexture records what this frame's OnGUI drew, the
	// other calls are accepted and draw nothing.
	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		/// <summary>Each texture drawn in this frame: its name and (x, y, width, height).</summary>
		public static List<string> Drawn = new List<string>();
		public static void DrawTexture(Rect position, Texture image)
		{
			Drawn.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "\"{0}\" ({1:0.#}, {2:0.#}, {3:0.#}, {4:0.#})", image != null ? image.name : null, position.x, position.y, position.width, position.height));
		}
		public static void Label(Rect position, string text) { }
		/// <summary>
		/// Always false, because no click ever arrives.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
		public static void Box(Rect position, string text) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 c, float r) { }
		public static void DrawWireSphere(Vector3 c, float r) { }
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawCube(Vector3 c, Vector3 s) { }
		public static void DrawWireCube(Vector3 c, Vector3 s) { }
	}

	public static class Handheld { public static void Vibrate() { Host.Print("Vibrate"); } }
}

namespace UnityEngine.UI
{
	// Unity's uGUI; the game only names the namespace.
	public class Text : UnityEngine.MonoBehaviour { public string text = ""; }
}
