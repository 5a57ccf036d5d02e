using System;
using UnityEngine;

/// <summary>
/// Holds the result of connect action.
/// </summary>
public class GooglePlayConnectionResult {
	/// <summary>
	/// The status code of the connect action.
	/// </summary>
	public GP_ConnectionResultCode code;
	
	/// <summary>
	/// If sigining-in failed, and user can resolve it, we set this flag.
	/// </summary>
	public bool HasResolution;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="GooglePlayConnectionResult"/> class.
	/// </summary>
	public GooglePlayConnectionResult(){}
	
	/// <summary>
	/// Gets a value indicating whether connection action succeeded.
	/// </summary>
	/// <value><c>true</c> if this instance is success; otherwise, <c>false</c>.</value>
	public bool IsSuccess {
		get {
			// Only SUCCESS counts as connected; every other code, including ones the user could
			// resolve, reads as failure.
			if(code == GP_ConnectionResultCode.SUCCESS) {
				return true;
			} else {
				return false;
			}
		}
	}
}


/// <summary>
/// The result returned by Games APIs.
/// </summary>
public  class GooglePlayResult
{
	private GP_GamesStatusCodes _response;
	private string _message;
	
	
	public GooglePlayResult(GP_GamesStatusCodes code) {
		SetCode(code);
	}

	/// <summary>
	/// The text must hold a decimal integer: Convert.ToInt32 throws on other text and on values
	/// outside int range, and a null string gives 0. The cast does not check that the number is a
	/// defined status code.
	/// </summary>
	public GooglePlayResult(string code) {
		SetCode((GP_GamesStatusCodes)System.Convert.ToInt32(code));
	}

	void SetCode(GP_GamesStatusCodes code) {
		_response = code;
		
		// Message is fixed here from the enum name; a number with no matching name comes out as
		// its digits.
		_message = _response.ToString();
	}

	/// <summary>
	/// Gets the response code.
	/// </summary>
	[System.Obsolete("response is deprecated, please use Response instead.")]
	public GP_GamesStatusCodes response {
		get {
			return Response;
		}
	}
	/// <summary>
	/// Gets the response code.
	/// </summary>
	public GP_GamesStatusCodes Response {
		get {
			return _response;
		}
	}

	/// <summary>
	/// Gets the message of the response object.
	/// </summary>
	[System.Obsolete("message is deprecated, please use Message instead.")]
	public string message {
		get {
			return Message;
		}
	}
	/// <summary>
	/// Gets the message of the response object.
	/// </summary>
	public string Message {
		get {
			return _message;
		}
	}

	/// <summary>
	/// true if and only if response is STATUS_OK.
	/// </summary>
	[System.Obsolete("isSuccess is deprecated, please use IsSucceeded instead.")]
	public bool isSuccess {
		get {
			return IsSucceeded;
		}
	}

	/// <summary>
	/// true if and only if response is STATUS_OK.
	/// </summary>
	public bool IsSucceeded
	{
		get {
			// Anything but STATUS_OK, including undefined codes, counts as failed.
			return _response == GP_GamesStatusCodes.STATUS_OK;
		}
	}

	
	/// <summary>
	/// true if and only if response is not STATUS_OK.
	/// @see IsSuccess
	/// </summary>
	[System.Obsolete("isFailure is deprecated, please use IsFailed instead.")]
	public bool isFailure {
		get {
			return IsFailed;
		}
	}
	
	/// <summary>
	/// true if and only if response is not STATUS_OK.
	/// @see IsSuccess
	/// </summary>
	public bool IsFailed
	{
		get {
			return !IsSucceeded;
		}
	}
}

/// <summary>
/// The metadadta of cloud save snapshot.
/// </summary>
public class GP_SnapshotMeta {
	public string Title;
	public string Description;
	public string CoverImageUrl;
	public long LastModifiedTimestamp;
	public long TotalPlayedTime;
	
	public GP_SnapshotMeta(){}
}

public class SA_StatusBar : MonoBehaviour {
	static public string text {
		get {
			// Each get and set searches the loaded scene; with no status bar present, get returns
			// an empty string and set does nothing.
			SA_StatusBar status = GameObject.FindObjectOfType<SA_StatusBar>();
			if(status == null) {
				return string.Empty;
			} else {
				return status.title.text;
			}
		}
		
		set {
			SA_StatusBar status = GameObject.FindObjectOfType<SA_StatusBar>();
			if(status == null) {
				return;
			} else {
				status.SetText(value);
			}
		}
		
	}
	
	public TextMesh title;
	public TextMesh shadow;

	
	/// <summary>
	/// Title and shadow always get the same text; both fields must be assigned, or this throws.
	/// </summary>
	public void SetText(string text) {
	title.text = text;
	shadow.text = text;
	}
}

public class GP_Snapshot {
	public GP_SnapshotMeta meta;
	public byte[] bytes;
	public string stringData;
	
	public GP_Snapshot() {
		// Only meta is created here; bytes and stringData start as null.
		meta = new GP_SnapshotMeta();
	}
}
