using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Screen and file helpers. "User" positions are design pixels of the 720x1280 screen, origin at
/// the bottom left; "Unity" positions are world units, origin at the screen centre, half the
/// screen height (640 pixels) being one unit.
/// </summary>
public class Util : MonoBehaviour
{
	static Util _instance;
	public static Util instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<Util>();
				if (_instance == null)
					_instance = new GameObject("Util").AddComponent<Util>();
			}
			return _instance;
		}
	}

	const float UserWidth = 720f;
	const float UserHeight = 1280f;
	const float PixelPerUnit = UserHeight * 0.5f;

	void OnDestroy()
	{
		if (_instance == this) _instance = null;
	}

	// Screen aspect over the design aspect (1 on a 720x1280 screen); NGUI keeps the height fixed.
	public float FixedRatio
	{
		get { return ((float)Screen.width / Screen.height) / (UserWidth / UserHeight); }
	}

	public Vector3 UserToUnityPosition(Vector3 pos)
	{
		return new Vector3((pos.x - UserWidth * 0.5f) / PixelPerUnit, (pos.y - UserHeight * 0.5f) / PixelPerUnit, pos.z);
	}

	public Vector3 UnityToUserPosition(Vector3 pos)
	{
		return new Vector3(pos.x * PixelPerUnit + UserWidth * 0.5f, pos.y * PixelPerUnit + UserHeight * 0.5f, pos.z);
	}

	// Unity x of the user x.
	public float getResolutionX(float x)
	{
		return UserToUnityPosition(new Vector3(x, 0f, 0f)).x;
	}

	public bool isObjectInScreen(GameObject obj)
	{
		Vector3 pos = UnityToUserPosition(obj.transform.position);
		return pos.x >= 0f && pos.x <= UserWidth && pos.y >= 0f && pos.y <= UserHeight;
	}

	// Share of duration passed since start, in real time (1 and above when done).
	public double GetTimePercent(float start, float duration)
	{
		return (Time.realtimeSinceStartup - start) / duration;
	}

	// amp * sin: deg degrees of the wave per period seconds of real time since start.
	public double GetSin(int deg, float start, float amp, float period)
	{
		return amp * Math.Sin(deg * Math.PI / 180.0 * (Time.realtimeSinceStartup - start) / period);
	}

	// File in temporaryCachePath.
	public bool ExistsFileData(string fileName)
	{
		return File.Exists(Application.temporaryCachePath + "/" + fileName);
	}

	// File in persistentDataPath.
	public bool ExistsFileDataToDataPath(string fileName)
	{
		return File.Exists(Application.persistentDataPath + "/" + fileName);
	}

	public void CopyFile(string src, string dst)
	{
		File.Copy(src, dst, true);
	}

	public void CopyFileEx(string src, string dst)
	{
		CopyFile(src, dst);
	}

	// Id of this install, made once and kept in persistentDataPath.
	public string GetUniqueID()
	{
		string path = Application.persistentDataPath + "/UniqueID";
		if (!File.Exists(path))
			File.WriteAllText(path, Guid.NewGuid().ToString("N"));
		return File.ReadAllText(path);
	}
}
