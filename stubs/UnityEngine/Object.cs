// Stand-in for UnityEngine's object model (Object, GameObject, Component, Transform, Behaviour, MonoBehaviour):
// a plain in-memory world with Unity's lifecycle messages, SendMessage, coroutines, Instantiate/Destroy and Unity's null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Unity's == treats a destroyed object as null; the rest of the stub relies on this through
	/// its IsNull check.
	/// </summary>
	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;
		internal float m_DestroyAt = -1f;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
		internal Object CloneObject()
		{
			Object o = (Object)MemberwiseClone();
			o.m_Destroyed = false;
			o.m_DestroyAt = -1f;
			return o;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			float at = Time.time + t;
			if (obj.m_DestroyAt < 0f || at < obj.m_DestroyAt) obj.m_DestroyAt = at;
			World.PendingDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// Unity honours DontDestroyOnLoad only on a root GameObject and warns otherwise. This
			// stub instead keeps the root of whatever object it is given, so passing a child keeps
			// its whole tree.
			if (go != null) go.transform.root.gameObject.m_Kept = true;
		}

		public static Object Instantiate(Object original)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = World.Clone(src);
			if (original is Component) return copy.GetComponent(original.GetType());
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Instantiate(original);
			Transform t = (o as GameObject ?? ((Component)o).gameObject).transform;
			t.position = position;
			t.rotation = rotation;
			return o;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in World.Objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_Kept;
		internal bool m_Asset;
		Transform m_Transform;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			World.Objects.Add(this);
		}
		internal GameObject(bool bare) { }

		public Transform transform { get { return m_Transform; } internal set { m_Transform = value; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && !m_Destroyed && !m_Asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool before = activeInHierarchy;
			m_ActiveSelf = value;
			if (before != activeInHierarchy) World.ActiveChanged(this, !before);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}
		public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (activeInHierarchy) World.Awaken(c);
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in m_Components.ToArray())
			{
				if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
				if (World.Invoke(c, methodName, value)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			// Matches by name only. Unity's GameObject.Find also accepts a slash-separated path,
			// which this stub compares as a plain name and so never finds.
			foreach (GameObject go in World.Objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			foreach (GameObject go in World.Objects)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }

		internal virtual void OnCloned() { }
	}

	public class Transform : Component
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value); }
		}
		public void SetParent(Transform value)
		{
			Vector3 world = position;
			bool before = gameObject.activeInHierarchy;
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = value;
			if (value != null) value.m_Children.Add(this);
			position = world;
			if (before != gameObject.activeInHierarchy) World.ActiveChanged(gameObject, !before);
		}
		public Vector3 position
		{
			// World position is the parent's position plus the local offset. Unlike Unity, parent
			// rotation and scale are ignored, so localScale never affects position here.
			get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
			set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
		}
		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }

		public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }
		/// <summary>
		/// Adds Euler angles to the current ones, unlike Unity's Rotate, which composes the new
		/// rotation with the current one in local space.
		/// </summary>
		public void Rotate(Vector3 eulers) { rotation = Quaternion.Euler(rotation.eulerAngles + eulers); }

		internal T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}
		void Collect<T>(List<T> found)
		{
			if (!gameObject.activeInHierarchy) return;
			foreach (Component c in gameObject.m_Components)
				if (c is T t && !c.m_Destroyed) found.Add(t);
			foreach (Transform child in m_Children) child.Collect(found);
		}
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (gameObject != null && gameObject.activeInHierarchy && this is MonoBehaviour && World.Awoken.Contains(this))
				{
					if (value) World.Enable(this);
					else World.Disable(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = World.FindMethod(GetType(), methodName);
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : null;
			return World.StartRoutine(this, (IEnumerator)m.Invoke(this, args));
		}
		public Coroutine StartCoroutine(IEnumerator routine) { return World.StartRoutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal bool m_Done;
		internal float m_WakeAt;
		internal int m_Frame;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
