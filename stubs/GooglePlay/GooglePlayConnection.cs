// Stand-in for the Android Native plugin (Google Play): GooglePlayConnection, sign-in that always refuses.
using System;

public class GooglePlayConnection : SA.Common.Pattern.SA_Singleton<GooglePlayConnection>
{
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public void Connect()
	{
		GooglePlayConnectionResult result = new GooglePlayConnectionResult();
		result.code = GP_ConnectionResultCode.SIGN_IN_REQUIRED;
		if (ActionConnectionResultReceived != null)
			ActionConnectionResultReceived(result);
	}

	public static bool CheckState()
	{
		return false;
	}

	public void Disconnect()
	{
	}
}
