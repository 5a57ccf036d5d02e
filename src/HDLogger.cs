using UnityEngine;

/// <summary>
/// Analytics: each event or value goes to the log as its report keys (LogStringHelper).
/// </summary>
public class HDLogger
{
	static HDLogger m_Instance;
	public static HDLogger Instance
	{
		get
		{
			if (m_Instance == null) m_Instance = new HDLogger();
			return m_Instance;
		}
	}

	public void Event(LogEventCategory category, LogEventItem item, LogEventDetail detail, int value = 0)
	{
		Event(category, item, LogStringHelper.Get(detail), value);
	}

	public void Event(LogEventCategory category, LogEventItem item, string detail, int value)
	{
		Debug.Log("[event] " + LogStringHelper.Get(category) + "/" + LogStringHelper.Get(item) + "/" + detail + "=" + value);
	}

	public void Value(LogValues item, int value)
	{
		Debug.Log("[value] " + LogStringHelper.GetApi(item) + "/" + LogStringHelper.Get(item) + "=" + value);
	}
}
