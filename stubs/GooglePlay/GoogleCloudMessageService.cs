// Stand-in for the Android Native plugin (Google Play): GoogleCloudMessageService, push registration that hands an empty token to NativeManager.
using System.Collections;

public class GoogleCloudMessageService : SA.Common.Pattern.SA_Singleton<GoogleCloudMessageService>
{
	public void Init()
	{
	}

	// The native layer answers later, so the token arrives on the next frame.
	public void RgisterDevice()
	{
		StartCoroutine(TokenArrives());
	}

	IEnumerator TokenArrives()
	{
		yield return null;
		HDNative.NativeManager.instance.GcmTokenCallback("");
	}
}
