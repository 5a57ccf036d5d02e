// Stand-in for UnityEngine (engine): Object with Unity's fake null, Destroy at frame end, Instantiate as a deep copy, FindObjectOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_Destroyed;
		string m_Name = "";
		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.m_Destroyed, bn = (object)b == null || b.m_Destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && m_Destroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { if ((object)obj != null) Engine.s_Destroy.Add(obj); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		/// <summary>
		/// The object's root is marked to be kept across scene loads, whereas Unity applies this
		/// only to root objects and warns when given a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if ((object)go != null) go.transform.root.gameObject.m_DontDestroy = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject root in Engine.Roots)
			{
				Object found = root.FindInChildren(type, false);
				if (found != null) return found;
			}
			return null;
		}

		public static T Instantiate<T>(T original) where T : Object { return Clone(original, null, false, default(Vector3), default(Quaternion)); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Clone(original, null, true, position, rotation); }

		// Copies the whole tree of a GameObject (or of a component's object); fields that point inside the
		// original tree are pointed at the copies. Awake/OnEnable run on the copies when they are active.
		static T Clone<T>(T original, Transform parent, bool place, Vector3 position, Quaternion rotation) where T : Object
		{
			if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject ?? (original as Component)?.gameObject;
			if ((object)go == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.m_Destroyed = false;
				return (T)copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var comps = new List<Component>();
			GameObject root = CopyTree(go, map, comps);
			root.name = go.name + "(Clone)";
			foreach (Component c in comps) Remap(c, map);
			root.transform.SetParentQuiet(parent);
			if (place) { root.transform.position = position; root.transform.rotation = rotation; }
			if (!root.IsTemplate)
				foreach (Component c in comps)
					if (c is MonoBehaviour mb) Engine.s_Behaviours.Add(mb);
					else if (c is Collider2D col) Engine.s_Colliders.Add(col);
			if (root.activeInHierarchy) Engine.Activate(root, true);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject go, Dictionary<object, object> map, List<Component> comps)
		{
			GameObject copy = new GameObject(go.name, go);
			map[go] = copy;
			map[go.transform] = copy.transform;
			foreach (Component c in go.m_Components)
			{
				if (c is Transform) continue;
				Component cc = (Component)c.MemberwiseClone();
				cc.ResetClone(copy);
				copy.m_Components.Add(cc);
				map[c] = cc;
				comps.Add(cc);
			}
			foreach (Transform child in go.transform.m_Children)
				CopyTree(child.gameObject, map, comps).transform.SetParentQuiet(copy.transform);
			return copy;
		}

		static readonly MethodInfo s_Clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		// Points the copy's fields into the copied tree; [Serializable] plain classes are copied by value, as Unity does.
		static void Remap(object c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v == null) continue;
					if (v is Array arr && !arr.GetType().GetElementType().IsValueType)
					{
						Array na = (Array)arr.Clone();
						for (int i = 0; i < na.Length; i++) na.SetValue(Map(na.GetValue(i), map), i);
						f.SetValue(c, na);
					}
					else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						IList nl = (IList)Activator.CreateInstance(v.GetType(), list);
						for (int i = 0; i < nl.Count; i++) nl[i] = Map(nl[i], map);
						f.SetValue(c, nl);
					}
					else f.SetValue(c, Map(v, map));
				}
		}

		static object Map(object v, Dictionary<object, object> map)
		{
			object m;
			if (v == null) return v;
			if (map.TryGetValue(v, out m)) return m;
			if (v is Object || !v.GetType().IsClass || !v.GetType().IsSerializable || v.GetType().Assembly != typeof(Object).Assembly) return v;
			m = s_Clone.Invoke(v, null);
			map[v] = m;
			Remap(m, map);
			return m;
		}
	}
}
