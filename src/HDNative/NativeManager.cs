/*
 * Keeps one shared instance that takes a token string, stores it on DataManager when it is not
 * empty, and then sends a push-token registration request through NetworkManager. The registration
 * goes out on every call, whether or not a new token arrived.
 */
using UnityEngine;
using DefineEnum;

namespace HDNative
{
    public class NativeManager : MonoBehaviour
    {
        private static NativeManager _instance;
        public static NativeManager instance
        {
            get
            {
                // The first access looks for an existing component in the loaded scenes; only if
                // none is found does it build a new object that persists across scene loads.
                if (_instance == null)
                {
                    _instance = FindObjectOfType<NativeManager>();
                    if (_instance == null)
                    {
                        GameObject container = new GameObject("NativeManager");
                        DontDestroyOnLoad(container);
                        _instance = container.AddComponent<NativeManager>();
                    }
                }
                return _instance;
            }
        }

        public void Start()
        {

        }
        
        public void GcmTokenCallback(string token)
        {
            if (!string.IsNullOrEmpty(token))
            {
                DataManager.instance.m_strToken = token;
            }
            // The flag and the request happen even for a null or empty token, so the previously
            // stored token is the one that gets registered.
            DataManager.instance.m_GCMTokenCallbackFlag = true;
            HDNetwork.NetworkManager.instance.Web_Request(new Web_RegistPushToken(null));
        }
        
    }
}
