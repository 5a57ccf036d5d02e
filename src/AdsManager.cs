using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows rewarded ads through Unity Ads; the callback tells whether the ad was watched to the end.
/// </summary>
public class AdsManager : MonoBehaviour
{
	public enum ADProducts
	{
		DontCare
	}

	private static AdsManager _instance;
	public static AdsManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<AdsManager>();
				if (_instance == null)
				{
					GameObject container = new GameObject("AdsManager");
					DontDestroyOnLoad(container);
					_instance = container.AddComponent<AdsManager>();
				}
			}
			return _instance;
		}
	}

	// Returns false, without calling cb, when no ad is ready.
	public bool ShowAd(ADProducts product, Action<bool> cb)
	{
		if (!Advertisement.IsReady())
			return false;
		StartCoroutine(PlayAd(cb));
		return true;
	}

	// The ad plays over the game, so its result comes after ShowAd has returned.
	IEnumerator PlayAd(Action<bool> cb)
	{
		yield return null;
		Advertisement.Show(result => cb(result == ShowResult.Finished));
	}
}
