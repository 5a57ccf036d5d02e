using UnityEngine;

/// <summary>
/// Analytics: each event or value goes to the log as its report keys (LogStringHelper).
/// </summary>
public class HDLogger
{
	static HDLogger _instance;
	public static HDLogger Instance
	{
		get
		{
			if (_instance == null) _instance = new HDLogger();
			return _instance;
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
