/*
 * Lazily provides a single Indicator, reusing one found in the scene or creating a persistent one.
 * It shows or hides a scene object named IndicatorObject.
 */
using UnityEngine;

using LitJson;

using DefineStruct;

public class Indicator : MonoBehaviour
{
	private static Indicator _instance;
	public static Indicator instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Indicator)) as Indicator;
				if(_instance == null)
				{
					var indicatorContainer = new GameObject("Indicator");
					DontDestroyOnLoad(indicatorContainer);
					_instance = indicatorContainer.AddComponent<Indicator>();
				}
			}
			return _instance;
		}
	}

	public GameObject MyGameObject;
	public bool m_bIndicatorFlag;

	void Awake()
	{
	}

	public void SetIndicator(bool flag)
	{
		m_bIndicatorFlag = flag;

		// The object is looked up once and then cached. GameObject.Find only returns active
		// objects.
		if (MyGameObject == null)  MyGameObject = GameObject.Find("IndicatorObject");
		MyGameObject.SetActive(flag);
	}
}
