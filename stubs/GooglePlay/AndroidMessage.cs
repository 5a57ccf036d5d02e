// Stand-in for the Android Native plugin (Google Play): AndroidMessage dialog and AN_GMSGeneralProxy.
using UnityEngine;

public class AndroidMessage
{
	public static AndroidMessage Create(string title, string message)
	{
		Debug.Log("AndroidMessage: " + title + " " + message);
		return new AndroidMessage();
	}
}

public static class AN_GMSGeneralProxy
{
	public static void clearDefaultAccount() { }
}
