// Stand-in for UnityEngine (engine): GameObject, Component and Behaviour (components, activation, Find, SendMessage).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal Transform m_Transform;
		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true, m_Template, m_DontDestroy;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform { m_GameObject = this };
			m_Components.Add(m_Transform);
			// Objects made while a prefab is built belong to the template: no life cycle, not in the scene.
			m_Template = Engine.s_PrefabDepth > 0;
			if (!m_Template) Engine.s_Roots.Add(this);
		}

		// Copy made by Instantiate: not yet placed anywhere.
		internal GameObject(string name, GameObject src)
		{
			this.name = name;
			tag = src.tag;
			layer = src.layer;
			m_ActiveSelf = src.m_ActiveSelf;
			m_Template = Engine.s_PrefabDepth > 0;
			Transform t = src.m_Transform;
			m_Transform = new Transform { m_GameObject = this, m_LocalPosition = t.m_LocalPosition, m_LocalRotation = t.m_LocalRotation, m_LocalScale = t.m_LocalScale };
			m_Components.Add(m_Transform);
		}

		public Transform transform { get { return m_Transform; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get
			{
				if (m_Template || m_Destroyed || !m_ActiveSelf) return false;
				Transform p = m_Transform.m_Parent;
				return (object)p == null || p.m_GameObject.activeInHierarchy;
			}
		}
		internal bool IsTemplate { get { return m_Transform.root.m_GameObject.m_Template; } }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool before = activeInHierarchy;
			m_ActiveSelf = value;
			if (before != activeInHierarchy) Engine.Activate(this, !before);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type) == null) AddComponent(r.m_Type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			bool template = IsTemplate;
			// Unity leaves the unassigned reference fields of a new component null. Here a
			// component added to a template or to an inactive object gets its empty public
			// GameObject, Transform and [AutoWire] component fields filled with new child objects
			// by Engine.AutoWire.
			if (template || !activeInHierarchy) Engine.AutoWire(c);
			if (c is MonoBehaviour mb)
			{
				if (!template) Engine.s_Behaviours.Add(mb);
				if (activeInHierarchy) Engine.Wake(mb);
			}
			else if (c is Collider2D col && !template) Engine.s_Colliders.Add(col);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponentInChildren<T>(bool includeInactive = false) { return (T)(object)FindInChildren(typeof(T), includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			if (includeInactive || ActiveInTree) CollectInChildren(list, includeInactive);
			return list.ToArray();
		}

		// Active means activeSelf up the tree here, so that prefab templates can be searched too.
		bool ActiveInTree { get { return m_ActiveSelf && ((object)m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.ActiveInTree); } }

		internal Component FindInChildren(Type type, bool includeInactive)
		{
			return includeInactive || ActiveInTree ? Search(type, includeInactive) : null;
		}

		Component Search(Type type, bool includeInactive)
		{
			Component c = GetComponent(type);
			if ((object)c != null) return c;
			foreach (Transform child in m_Transform.m_Children)
			{
				c = includeInactive || child.m_GameObject.m_ActiveSelf ? child.m_GameObject.Search(type, includeInactive) : null;
				if ((object)c != null) return c;
			}
			return null;
		}

		void CollectInChildren<T>(List<T> list, bool includeInactive)
		{
			foreach (Component c in m_Components) if (c is T t) list.Add(t);
			foreach (Transform child in m_Transform.m_Children)
				if (includeInactive || child.m_GameObject.m_ActiveSelf) child.m_GameObject.CollectInChildren(list, includeInactive);
		}

		public void SendMessage(string methodName, SendMessageOptions options) { Send(methodName, null, false, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver) { Send(methodName, value, true, options); }

		// Calls the method on every MonoBehaviour of an active object (as Unity, none on an inactive one).
		void Send(string methodName, object value, bool hasArg, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool any = false;
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_Destroyed && Engine.Call(mb, methodName, value, hasArg) != Engine.s_NoReceiver) any = true;
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		// Name or "a/b" path (a leading '/' means from a root); active objects only.
		public static GameObject Find(string name)
		{
			bool rooted = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject r in Engine.s_Roots.ToArray())
			{
				GameObject g = FindPath(r, parts, rooted);
				if ((object)g != null) return g;
			}
			return null;
		}

		static GameObject FindPath(GameObject go, string[] parts, bool rooted)
		{
			if (!go.activeInHierarchy) return null;
			Transform t = go.m_Transform;
			int i = parts.Length - 1;
			for (; i >= 0 && (object)t != null && t.m_GameObject.name == parts[i]; i--) t = t.m_Parent;
			if (i < 0 && (!rooted || (object)t == null)) return go;
			foreach (Transform child in go.m_Transform.m_Children)
			{
				GameObject g = FindPath(child.m_GameObject, parts, rooted);
				if ((object)g != null) return g;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.m_Transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

		internal virtual void ResetClone(GameObject go) { m_GameObject = go; m_Destroyed = false; }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { Engine.SetEnabled(this, value); } }
	}
}
