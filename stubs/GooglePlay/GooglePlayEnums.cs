// Stand-in for the Android Native plugin (Google Play): the status code enums (Google's values).
public enum GP_ConnectionResultCode
{
	SUCCESS = 0,
	SIGN_IN_REQUIRED = 4
}

public enum GP_GamesStatusCodes
{
	STATUS_OK = 0,
	STATUS_SNAPSHOT_NOT_FOUND = 4000
}
