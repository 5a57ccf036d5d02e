/*
 * Abstract network request: subclasses supply the URL and request string, Receive handles the
 * code, result and error, and both flags start false.
 */
using UnityEngine;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

public abstract class NetworkBase
{
	public bool m_bIsFinished;
	public bool m_bIsSuccess;

	public abstract string GetURL();

	public abstract string Request();

	public abstract void Receive( int nResultCode, string strResult, string strError );

	public NetworkBase()
	{
		m_bIsFinished = false;
		m_bIsSuccess = false;
	}
}
