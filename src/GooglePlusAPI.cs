/*
 * A singleton that survives scene loads and clears the default Google account, then disconnects
 * from Google Play.
 */
using UnityEngine;

public class GooglePlusAPI : SA_Singleton<GooglePlusAPI> {
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}

	[System.Obsolete("clearDefaultAccount is deprecated, please use ClearDefaultAccount instead.")]
	public void clearDefaultAccount() {
		ClearDefaultAccount();
	}

	/// <summary>
	/// Clears the default account.
	/// </summary>
	public void ClearDefaultAccount() {
		// Does nothing unless GooglePlayConnection.CheckState() passes.
		if(!GooglePlayConnection.CheckState()) {
			return;
		}
		AN_GMSGeneralProxy.clearDefaultAccount();
		GooglePlayConnection.instance.Disconnect();
	}
}
