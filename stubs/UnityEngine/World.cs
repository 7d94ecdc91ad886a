// Stand-in for the Unity engine's player loop: the live objects, the lifecycle messages found by name through
// reflection, coroutines, end-of-frame destruction and scene loads. Driven by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static HashSet<Component> Awoken = new HashSet<Component>(ReferenceEqualityComparer.Instance);
		internal static HashSet<Component> Started = new HashSet<Component>(ReferenceEqualityComparer.Instance);
		internal static HashSet<Component> Enabled = new HashSet<Component>(ReferenceEqualityComparer.Instance);
		internal static List<Coroutine> Routines = new List<Coroutine>();
		internal static List<Object> PendingDestroy = new List<Object>();
		internal static string PendingLevel;
		internal static int FrameCount;

		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static MethodInfo FindMethod(Type type, string name)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(All))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod) return m;
			return null;
		}

		// Calls the message on c; true when c has such a method.
		internal static bool Invoke(Component c, string name, object value)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return false;
			object[] args = null;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				args = new object[] { value != null && !pt.IsInstanceOfType(value) ? Convert.ChangeType(value, pt) : value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			object result;
			try { result = m.Invoke(c, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (result is IEnumerator routine && c is MonoBehaviour mb) StartRoutine(mb, routine);
			return true;
		}

		internal static void Awaken(Component c)
		{
			if (c.m_Destroyed || !Awoken.Add(c)) return;
			if (!(c is MonoBehaviour)) return;
			Invoke(c, "Awake", null);
			if (((Behaviour)c).enabled && c.gameObject.activeInHierarchy) Enable(c);
		}

		// OnEnable and OnDisable, each once per change.
		internal static void Enable(Component c) { if (Enabled.Add(c)) Invoke(c, "OnEnable", null); }
		internal static void Disable(Component c) { if (Enabled.Remove(c)) Invoke(c, "OnDisable", null); }

		// go's activeInHierarchy turned to nowActive: tell it and its children.
		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (nowActive != go.activeInHierarchy) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || c.m_Destroyed) continue;
				if (nowActive)
				{
					if (!Awoken.Contains(c)) Awaken(c);
					else if (mb.enabled) Enable(c);
				}
				else
				{
					Disable(c);
					foreach (Coroutine r in Routines) if (r.m_Owner == mb) r.m_Done = true;
				}
			}
			foreach (Transform child in go.transform.m_Children.ToArray()) ActiveChanged(child.gameObject, nowActive);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { m_Owner = owner, m_Routine = routine };
			Routines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			if (!c.m_Routine.MoveNext()) { c.m_Done = true; return; }
			object y = c.m_Routine.Current;
			// Only WaitForSeconds delays a routine; anything else, a yielded Coroutine included,
			// resumes on the next frame, whereas Unity waits for a yielded Coroutine to finish.
			c.m_WakeAt = y is WaitForSeconds w ? Time.time + w.m_Seconds : -1f;
			c.m_Frame = FrameCount;
		}

		static void RunRoutines()
		{
			foreach (Coroutine c in Routines.ToArray())
			{
				if (c.m_Done) continue;
				if (c.m_Owner == null || !c.m_Owner.gameObject.activeInHierarchy) { c.m_Done = true; continue; }
				if (c.m_Frame == FrameCount || c.m_WakeAt >= 0f && Time.time < c.m_WakeAt) continue;
				Advance(c);
			}
			Routines.RemoveAll(c => c.m_Done);
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in Objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components.ToArray())
						if (c is MonoBehaviour mb && mb.enabled && !c.m_Destroyed && Awoken.Contains(c)) live.Add(mb);
			return live;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb && mb.enabled && mb.gameObject.activeInHierarchy && Started.Contains(mb)) Invoke(mb, message, null);
		}

		internal static void Frame()
		{
			FrameCount++;
			foreach (MonoBehaviour mb in Live())
				if (mb && Started.Add(mb)) Invoke(mb, "Start", null);
			Each("Update");
			RunRoutines();
			Each("LateUpdate");
			// OnGUI runs once per frame here; Unity calls it at least twice per frame, once for
			// each GUI event such as layout and repaint.
			Each("OnGUI");
			DestroyDue();
			if (PendingLevel != null) LoadPending();
		}

		static void DestroyDue()
		{
			foreach (Object o in PendingDestroy.ToArray())
			{
				if (o.m_Destroyed || o.m_DestroyAt > Time.time) continue;
				PendingDestroy.Remove(o);
				if (o is GameObject go) DestroyNow(go);
				else if (o is Component c) DestroyComponent(c);
			}
			PendingDestroy.RemoveAll(o => o.m_Destroyed);
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed) return;
			if (c is MonoBehaviour && Awoken.Contains(c))
			{
				Disable(c);
				Invoke(c, "OnDestroy", null);
			}
			c.m_Destroyed = true;
			Awoken.Remove(c);
			Started.Remove(c);
			foreach (Coroutine r in Routines) if (r.m_Owner == c) r.m_Done = true;
		}

		internal static void DestroyNow(GameObject go)
		{
			if (go.m_Destroyed) return;
			foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
			go.m_Destroyed = true;
			if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
			Objects.Remove(go);
		}

		static void LoadPending()
		{
			string level = PendingLevel;
			PendingLevel = null;
			foreach (GameObject go in Objects.ToArray())
				if (go.transform.m_Parent == null && !go.m_Kept && !go.m_Asset) DestroyNow(go);
			// A level load here only destroys the roots not kept and records the name; unlike
			// Unity, no objects of the new scene are created.
			Application.loadedLevelName = level;
			Host.OnLevelLoaded(level);
		}

		internal static GameObject Clone(GameObject src)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(src, map);
			copy.name = src.name + "(Clone)";
			foreach (object o in map.Values) if (o is Component c) Remap(c, map);
			if (copy.activeInHierarchy) ActiveChanged(copy, true);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(true);
			go.name = src.name;
			go.tag = src.tag;
			go.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = go;
			foreach (Component c in src.m_Components)
			{
				if (c.m_Destroyed) continue;
				// Copies every field, private and non-serialized ones too, whereas Unity's
				// Instantiate copies only serialized fields and leaves the others at their
				// defaults.
				Component cc = (Component)c.CloneObject();
				cc.m_GameObject = go;
				go.m_Components.Add(cc);
				if (c is Transform) { go.transform = (Transform)cc; go.transform.m_Children = new List<Transform>(); go.transform.m_Parent = null; }
				cc.OnCloned();
				map[c] = cc;
			}
			Objects.Add(go);
			foreach (Transform child in src.transform.m_Children)
			{
				GameObject cg = CloneTree(child.gameObject, map);
				cg.transform.m_Parent = go.transform;
				go.transform.m_Children.Add(cg.transform);
			}
			return go;
		}

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.Name == "m_GameObject" || f.Name == "m_Parent" || f.Name == "m_Children") continue;
					object v = f.GetValue(c);
					// References held in arrays are remapped to the copies, but not those in
					// lists, which Unity's Instantiate also remaps for serialized fields.
					if (v is Object && map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
					else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						Array na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++)
							if (na.GetValue(i) != null && map.TryGetValue(na.GetValue(i), out object m)) na.SetValue(m, i);
						f.SetValue(c, na);
					}
				}
		}

		internal static void Reset()
		{
			foreach (GameObject go in Objects)
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
			}
			Objects.Clear(); Awoken.Clear(); Started.Clear(); Enabled.Clear(); Routines.Clear(); PendingDestroy.Clear();
			PendingLevel = null;
		}
	}
}
