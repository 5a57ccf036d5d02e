/*
 * Sends request objects to the server over HTTP and reports the outcome back through their Receive
 * method. Web_Request checks reachability first: when offline it marks the request finished and
 * failed and calls Receive at once. Otherwise a coroutine posts the JSON body from Request to the
 * address from GetURL and polls it every frame. Receive gets code 0 with the response text on
 * success, or -1 for no network, a timeout or a transfer error.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;

namespace HDNetwork
{
    public class NetworkManager : MonoBehaviour
    {
        private static NetworkManager _instance;
        public static NetworkManager instance
        {
            get
            {
                // Same lookup-then-create pattern as the other managers, so callers can use the
                // instance without placing it in a scene.
                if(_instance == null)
                {
                    _instance = FindObjectOfType<NetworkManager>();
                    if (_instance == null)
                    {
                        GameObject container = new GameObject("DataManager");
                        DontDestroyOnLoad(container);
                        _instance = container.AddComponent<NetworkManager>();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Request classes append their own path to this base, for example GetURL in
        /// Web_RegistPushToken adds the sign path.
        /// </summary>
        public string DefaultURL = "http://203.0.113.10/";

        public void Web_Request(NetworkBase requestPacket, bool isForced = false)
        {
            switch (Application.internetReachability)
            {
                case NetworkReachability.NotReachable:
                    {
                        requestPacket.m_bIsFinished = true;
                        requestPacket.m_bIsSuccess = false;
                        if (requestPacket != null) requestPacket.Receive(-1, string.Empty, string.Empty);
                        break;
                    }
                default:
                    {
                        StartCoroutine(SendPacket(requestPacket.GetURL(), requestPacket));
                        break;
                    }
            }
        }

        IEnumerator SendPacket(string URL, NetworkBase baseData)
        {
            string data = baseData.Request();
            var encoding = new System.Text.UTF8Encoding();

            var header = new Dictionary<string, string>();
            header.Add("Content-Type", "text/json");
            // The length counts UTF-8 bytes, not characters, so a body with non-ASCII text reports
            // more than data.Length.
            header.Add("Content-Length", encoding.GetByteCount(data).ToString());

            // Supplying a body makes WWW send a POST rather than a GET.
            var sendWWW = new WWW(URL, encoding.GetBytes(data), header);
            float timer = 0;
            bool failed = false;

            // The timer sums frame time, so the limit is about five seconds of game time; at 60
            // frames per second that is roughly 300 polls before the request is abandoned.
            while (!sendWWW.isDone)
            {
                if (timer > 5)
                {
                    failed = true;
                    break;
                }

                timer += Time.deltaTime;
                yield return null;
            }


            if (failed)
            {
                sendWWW.Dispose();
                // A disposed request is not read; the failure goes on as when there is no network.
                if (baseData != null)
                    baseData.Receive(-1, string.Empty, string.Empty);
                yield break;
            }

            // An empty error string means the transfer completed; code 0 tells the request to
            // parse the body.
            if (string.IsNullOrEmpty(sendWWW.error))
            {
                if (baseData != null)
                {
                    baseData.Receive(0, sendWWW.text, sendWWW.error);
                }
            }
            else
            {
                // The response text is still passed alongside the error message, with code -1.
                if (baseData != null)
                    baseData.Receive(-1, sendWWW.text, sendWWW.error);
            }
            // Disposal comes after Receive, which has already been handed the text and error as
            // strings.
            sendWWW.Dispose();
        }
    }
}
