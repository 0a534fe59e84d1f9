// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform). Written from the game's calls; the engine itself is not on this machine.
// Objects live in one scene list; the player loop in PlayerLoop.cs drives their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name;
		internal bool destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && !this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		/// <summary>
		/// The delay t is not used in this stub. Unity waits t seconds before destroying the
		/// object.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			if (!obj) return;
			// Passing a Transform destroys its whole GameObject in this stub. Unity refuses to
			// destroy a Transform component and logs an error instead.
			if (obj is GameObject go) PlayerLoop.DestroyGameObject(go);
			else if (obj is Transform tr) PlayerLoop.DestroyGameObject(tr.gameObject);
			else if (obj is Component c) PlayerLoop.DestroyComponent(c);
			else obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, position, rotation); }

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component c ? c.gameObject : original as GameObject;
			// An object that is neither a GameObject nor a Component comes back as the same
			// instance here. Unity's Instantiate returns a new copy of any Object.
			if (source == null) return original;
			var map = new Dictionary<object, object>();
			GameObject copy = source.CopyTree(null, map);
			foreach (var pair in map)
				if (pair.Value is Component comp && !(comp is Transform)) comp.RemapReferences(map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			copy.EnterScene();
			return original is Component ? (Object)map[original] : copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal bool isAsset;
		bool m_active = true;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			components.Add(new Transform { owner = this });
			if (!asset) PlayerLoop.Register(this);
		}

		/// <summary>Host side: a prefab or other asset, kept out of the scene until it is instantiated.</summary>
		public static GameObject CreateAsset(string name) { return new GameObject(name, true); }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy { get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (m_active == value) return;
			m_active = value;
			if (value && !isAsset && !PlayerLoop.building) PlayerLoop.Awaken(this);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			if (!isAsset && activeInHierarchy && !PlayerLoop.building) PlayerLoop.AwakeComponent(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal void RemoveComponent(Component c)
		{
			components.Remove(c);
			c.destroyed = true;
		}

		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (var c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c)).ToArray(); }

		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split('/');
				GameObject top = PlayerLoop.Objects.FirstOrDefault(o => o.transform.parent == null && o.name == parts[0] && o.activeInHierarchy);
				if (top == null) return null;
				Transform t = top.transform.Find(string.Join("/", parts.Skip(1)));
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return PlayerLoop.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that was never defined just matches nothing in this stub. Unity throws a
			// UnityException for a tag that is not defined.
			return PlayerLoop.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public void SendMessage(string methodName, object value)
		{
			// Disabled MonoBehaviours are skipped in this stub. Unity's SendMessage also calls the
			// method on disabled scripts.
			foreach (var c in components.ToArray()) if (c is MonoBehaviour mb && mb.enabled) PlayerLoop.Send(mb, methodName, value);
		}

		internal GameObject CopyTree(Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(name, true) { layer = layer, tag = tag, m_active = m_active };
			map[this] = copy;
			Transform t = transform, ct = copy.transform;
			map[t] = ct;
			ct.localPosition = t.localPosition; ct.localRotation = t.localRotation; ct.localScale = t.localScale;
			if (parent != null) ct.SetParent(parent, false);
			foreach (var c in components.Skip(1))
			{
				var cc = c.CloneComponent();
				cc.owner = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in t.children.ToArray()) child.gameObject.CopyTree(ct, map);
			return copy;
		}

		internal void EnterScene()
		{
			isAsset = false;
			PlayerLoop.Register(this);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.EnterScene();
			if (transform.parent == null && activeInHierarchy) PlayerLoop.Awaken(this);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }

		internal virtual Component CloneComponent() { return (Component)MemberwiseClone(); }

		// A copied component points at the copies of the objects inside the copied tree, as the engine does.
		internal void RemapReferences(Dictionary<object, object> map)
		{
			for (Type type = GetType(); type != null && type != typeof(Component); type = type.BaseType)
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(this);
					if (v == null) continue;
					if (map.TryGetValue(v, out object mapped)) f.SetValue(this, mapped);
					else if (v is Object[] arr && arr.Length > 0)
					{
						var copy = (Object[])arr.Clone();
						for (int i = 0; i < copy.Length; i++) if (copy[i] != null && map.TryGetValue(copy[i], out object m)) copy[i] = (Object)m;
						f.SetValue(this, copy);
					}
				}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object result = PlayerLoop.Send(this, methodName, value);
			return result is IEnumerator e ? StartCoroutine(e) : null;
		}
		public static void print(object message) { Debug.Log(message); }

		internal override Component CloneComponent()
		{
			var c = (MonoBehaviour)base.CloneComponent();
			c.awoken = c.started = false;
			typeof(MonoBehaviour).GetField(nameof(coroutines), BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, new List<Coroutine>());
			return c;
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform m_parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			if (m_parent != null) m_parent.children.Remove(this);
			m_parent = p;
			if (p != null) p.children.Add(this);
			// Only position and rotation are restored when worldPositionStays is true. Unity also
			// adjusts localScale so that the world scale is kept, while here localScale stays as
			// it was and the world scale can change.
			if (worldPositionStays) { position = pos; rotation = rot; }
		}
		public Transform root { get { return m_parent == null ? this : m_parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return m_parent == null ? local : m_parent.localToWorldMatrix * local;
			}
		}
		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p) { return localToWorldMatrix.MultiplyPoint(p); }
		public Vector3 InverseTransformPoint(Vector3 p) { return worldToLocalMatrix.MultiplyPoint(p); }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 t) { position += rotation * t; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
}
