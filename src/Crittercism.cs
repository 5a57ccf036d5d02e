/*
 * Initializes the CrittercismAndroid plugin at Awake with a custom version name, then removes this
 * component.
 */
using UnityEngine;

public class Crittercism : MonoBehaviour
{
	// 自分のアプリケーションIDを入れてあげてください。
	const string appID = "YOUR_CRITTERCISM_APP_ID";

	void Awake ()
	{
		CrittercismConfig conf = new CrittercismConfig();
		conf.SetCustomVersionName("Development");
		CrittercismAndroid.Init(appID, conf);
		// 初期化できたら無用なので即削除。
		Object.Destroy (this);
	}
}
