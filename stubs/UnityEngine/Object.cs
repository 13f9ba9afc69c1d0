// Stand-in for the Unity engine (UnityEngine): objects, components, the hierarchy and Unity's lifecycle rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSave = 52, HideAndDontSave = 61 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum Space { World = 0, Self = 1 }

	public class Object
	{
		static int s_NextId;
		[NonSerialized] internal bool m_Destroyed;
		[NonSerialized] internal int m_Id = ++s_NextId;
		[NonSerialized] string m_Name = "";
		[NonSerialized] HideFlags m_HideFlags;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }
		public HideFlags hideFlags { get { return m_HideFlags; } set { m_HideFlags = value; } }
		public int GetInstanceID() { return m_Id; }
		internal Object CloneShallow() { Object o = (Object)MemberwiseClone(); o.m_Id = ++s_NextId; return o; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && m_Destroyed); }
		public override int GetHashCode() { return m_Id; }
		/// <summary>
		/// Uses the bare type name here, where Unity writes the namespace-qualified name, as in
		/// "(UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Prefab.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Prefab.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Prefab.Clone(original, null, null); }
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Scene.ScheduleDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (obj) Scene.DestroyNow(obj); }
		/// <summary>
		/// allowDestroyingAssets is ignored here, and every object is destroyed the same way. Unity
		/// refuses to destroy an asset unless this flag is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go) go.transform.root.gameObject.m_Persistent = true;
		}
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Scene.objects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c) && !c.m_Destroyed) found.Add(c);
			}
			// As in Unity, the array is of the type asked for, so "FindObjectsOfType(typeof(T)) as T[]" works.
			if (!typeof(Object).IsAssignableFrom(type)) return found.ToArray();
			Object[] typed = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(typed);
			return typed;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> m_Components = new List<Component>();
		[NonSerialized] internal bool m_ActiveSelf = true;
		[NonSerialized] internal bool m_IsAsset;
		[NonSerialized] internal bool m_Persistent;
		[NonSerialized] string m_Tag = "Untagged";
		[NonSerialized] Transform m_Transform;
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			m_IsAsset = Scene.creatingAssets > 0;
			m_Transform = new Transform();
			Attach(m_Transform);
			if (!m_IsAsset) Scene.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return !m_Destroyed && m_ActiveSelf && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool isStatic;
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			Scene.Refresh(this);
		}
		public void SetActiveRecursively(bool value)
		{
			foreach (Transform t in m_Transform.SelfAndDescendants()) t.gameObject.m_ActiveSelf = value;
			Scene.Refresh(this);
		}
		public bool CompareTag(string t) { return m_Tag == t; }

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
		}
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
					if (need != null && GetComponent(need) == null) AddComponent(need);
			Scene.Refresh(this);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Scene.FindType(className)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && c.GetType().Name == type) return c;
			return null;
		}
		public Component[] GetComponents(Type type) { return m_Components.Where(c => !c.m_Destroyed && type.IsInstanceOfType(c)).ToArray(); }
		public T[] GetComponents<T>() { return GetComponents(typeof(T)).Cast<T>().ToArray(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			var list = new List<Component>();
			foreach (Transform t in m_Transform.SelfAndDescendants())
				if (includeInactive || t.gameObject.activeInHierarchy || m_IsAsset)
					list.AddRange(t.gameObject.GetComponents(type));
			return list.ToArray();
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }
		public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type, false).FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		public Component GetComponentInParent(Type type)
		{
			// No activity is checked, so components on inactive objects are returned too. Unity's
			// GetComponentInParent returns only components on active objects.
			for (Transform t = m_Transform; t != null; t = t.parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
		public T[] GetComponentsInParent<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			// includeInactive is ignored here, so components on inactive parents are always
			// included. Unity leaves them out unless it is true.
			for (Transform t = m_Transform; t != null; t = t.parent) list.AddRange(t.gameObject.GetComponents<T>());
			return list.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in m_Components.ToArray())
				if (!c.m_Destroyed && Messages.Call(c, methodName, value, true)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// options is not passed on: each object is sent DontRequireReceiver, so no error is
			// ever logged when nothing receives. Unity logs one under RequireReceiver.
			for (Transform t = m_Transform; t != null; t = t.parent)
				t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// As with SendMessageUpwards, options is ignored here and a missing receiver is never
			// reported, unlike Unity under RequireReceiver.
			foreach (Transform t in m_Transform.SelfAndDescendants().ToArray())
				t.gameObject.SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Scene.objects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.parent;
					ok = t != null && t.name == parts[i];
				}
				if (ok && (!name.StartsWith("/") || t.parent == null)) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, unlike Unity, which throws a
			// UnityException.
			return Scene.objects.Where(go => !go.m_Destroyed && go.activeInHierarchy && go.m_Tag == tag).ToArray();
		}

		// Unity 4's shortcuts.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		public bool CompareTag(string t) { return m_GameObject.CompareTag(t); }

		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type type) { return m_GameObject.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return m_GameObject.GetComponentsInChildren(type, includeInactive); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public T[] GetComponentsInParent<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInParent<T>(includeInactive); }

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.SendMessageUpwards(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.BroadcastMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { m_GameObject.BroadcastMessage(methodName, options); }

		// Unity 4's shortcuts.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;
		[NonSerialized] internal bool m_Awoken, m_On, m_Started;
		public bool enabled
		{
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; if (m_GameObject != null) Scene.Refresh(m_GameObject); }
		}
		public bool isActiveAndEnabled { get { return m_On; } }
		// Work of the engine's own components: on Awake, and each frame while on.
		internal virtual void EngineAwake() { }
		internal virtual void EngineUpdate() { }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal bool m_Done;
		internal object m_Wait;
		internal float m_ResumeTime;
		internal int m_LastStep;
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;
		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Scheduler.Start(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var routine = Messages.Invoke(this, methodName, value, value != null) as IEnumerator;
			return routine == null ? null : Scheduler.Start(this, routine, methodName);
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public void StopCoroutine(string methodName) { Scheduler.Stop(this, c => c.m_MethodName == methodName); }
		public void StopCoroutine(IEnumerator routine) { Scheduler.Stop(this, c => c.m_Routine == routine); }
		public void StopCoroutine(Coroutine routine) { Scheduler.Stop(this, c => c == routine); }
		public void StopAllCoroutines() { Scheduler.Stop(this, c => true); }

		public void Invoke(string methodName, float time) { Scheduler.AddInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Scheduler.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Scheduler.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Scheduler.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) { return Scheduler.IsInvoking(this, methodName); }
		public bool IsInvoking() { return Scheduler.IsInvoking(this, null); }
	}

	public class Transform : Component, IEnumerable
	{
		[SerializeField] internal Vector3 m_LocalPosition;
		[SerializeField] internal Quaternion m_LocalRotation = Quaternion.identity;
		[SerializeField] internal Vector3 m_LocalScale = Vector3.one;
		[NonSerialized] Transform m_Parent;
		[NonSerialized] internal List<Transform> m_Children = new List<Transform>();

		public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = p;
			if (p != null) p.m_Children.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; }
			if (!gameObject.m_IsAsset) Scene.Refresh(gameObject);
		}
		public Transform root { get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int i) { return m_Children[i]; }
		public int GetSiblingIndex() { return m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this); }
		public void SetSiblingIndex(int i) { if (m_Parent == null) return; m_Parent.m_Children.Remove(this); m_Parent.m_Children.Insert(Math.Min(i, m_Parent.m_Children.Count), this); }
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.m_Parent) if (t == p) return true; return false; }
		public void DetachChildren() { foreach (Transform c in m_Children.ToArray()) c.parent = null; }
		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
		internal IEnumerable<Transform> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform c in m_Children.ToArray())
				foreach (Transform d in c.SelfAndDescendants()) yield return d;
		}
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.m_Children.FirstOrDefault(c => !c.m_Destroyed && c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); } }
		public Vector3 position
		{
			get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x != 0 ? v.x / s.x : 0, s.y != 0 ? v.y / s.y : 0, s.z != 0 ? v.z / s.z : 0);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
		public void Translate(Vector3 t) { Translate(t, Space.Self); }
		public void Translate(Vector3 t, Space space) { position += space == Space.Self ? TransformDirection(t) : t; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(Vector3 t, Transform relativeTo) { position += relativeTo != null ? relativeTo.TransformDirection(t) : t; }
		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler(euler);
			if (space == Space.Self) m_LocalRotation = m_LocalRotation * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Rotate(float x, float y, float z, Space space) { Rotate(new Vector3(x, y, z), space); }
		public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
		public void Rotate(Vector3 axis, float angle, Space space)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			if (space == Space.Self) m_LocalRotation = m_LocalRotation * q;
			else rotation = q * rotation;
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Transform target) { if (target != null) LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { if (target != null) LookAt(target.position, worldUp); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			// worldUp is passed on to LookRotation, which ignores it here, so the result has no
			// roll.
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp);
		}
		/// <summary>
		/// Nothing here sets this when the transform moves. Unity sets hasChanged to true on any
		/// change of position, rotation, scale or parent.
		/// </summary>
		public bool hasChanged { get; set; }
	}
}
