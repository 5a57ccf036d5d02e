// Stand-in for NGUI: EventDelegate, UIButton, UIToggle and UIInput (state plus the handlers they call on a click).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A call wired in the inspector: a script and the name of its public void method, or a plain callback.
/// </summary>
[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	Callback m_Callback;

	public EventDelegate(Callback call)
	{
		m_Callback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	// Runs the call; false when there is nothing to call.
	public bool Execute()
	{
		if (m_Callback != null)
		{
			m_Callback();
			return true;
		}
		if (target == null)
			return false;
		MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		if (method == null)
			return false;
		// Through a delegate so that an exception in the handler comes out as it is.
		((Action)Delegate.CreateDelegate(typeof(Action), target, method))();
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		// A copy, since a handler may change the list.
		foreach (EventDelegate del in list.ToArray())
			del.Execute();
	}
}

/// <summary>
/// Clickable button: tint colours and the normal sprite are kept; a click runs onClick.
/// </summary>
[AutoWire]
public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public Color defaultColor = Color.white;
	public Color hover = Color.white;
	public Color pressed = Color.white;
	public bool isEnabled = true;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	// NGUI event (SendMessage "OnClick").
	public void OnClick()
	{
		if (isEnabled)
			EventDelegate.Execute(onClick);
	}
}

/// <summary>
/// Check box or radio button (toggles of the same non-zero group switch each other off).
/// </summary>
[AutoWire]
public class UIToggle : MonoBehaviour
{
	static List<UIToggle> s_vToggleList = new List<UIToggle>();

	public int group;
	public bool value;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	void Awake()
	{
		s_vToggleList.Add(this);
	}

	void OnDestroy()
	{
		s_vToggleList.Remove(this);
	}

	public void Set(bool state)
	{
		if (value == state)
			return;
		value = state;
		if (state && group != 0)
		{
			foreach (UIToggle other in s_vToggleList.ToArray())
			{
				if (other != this && other.group == group)
					other.Set(false);
			}
		}
		EventDelegate.Execute(onChange);
	}

	// NGUI event (SendMessage "OnClick"): a radio button only switches on.
	public void OnClick()
	{
		if (group != 0)
			Set(true);
		else
			Set(!value);
	}
}

/// <summary>
/// Text input; the typed value is shown on its label.
/// </summary>
[AutoWire]
public class UIInput : MonoBehaviour
{
	public UILabel label;
	string m_strValue = "";

	public string value
	{
		get { return m_strValue; }
		set
		{
			m_strValue = value;
			if (label != null)
				label.text = value;
		}
	}
}
