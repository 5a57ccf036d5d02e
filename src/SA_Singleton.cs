using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{

	static T _instance = null;


	protected SA_Singleton() { }

    private static bool applicationIsQuitting = false;

	[System.Obsolete("instance is deprectaed, plase use Instance instaed")]
	public static T instance {
		get {
			return Instance;
		}
	}


	public static T Instance {
		get {
            if (applicationIsQuitting)
                return null;

            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;

                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<T>();
                    _instance.gameObject.name = _instance.GetType().Name;
                }
            } 

			return _instance;
		}
	}

	/// <summary>
	/// Reads the field only; going through Instance would create an object.
	/// </summary>
	public static bool HasInstance {
		get {
			return !IsDestroyed;
		}
	}
	
	public static bool IsDestroyed {
		get {
            // Unity's == also treats a destroyed object as null.
            if (_instance == null)
            {
                return true;
            }

            return false;
		}
	}
	
	/// <summary>
	/// On destroy unity event.
	/// Unity calls this method, if override - always call base.OnDestroy()
	/// </summary>
	protected virtual void OnDestroy() {
        // Once any instance is destroyed, this static flag stays set, so Instance returns null
        // from then on instead of creating a new object.
        _instance = null;
        applicationIsQuitting = true;
	}

	/// <summary>
	/// Raises the application quit event.
	/// Don't forever rely on OnApplicationQuit being called before instances are destroyed.
	/// </summary>
	protected virtual void OnApplicationQuit() {
        _instance = null;
        applicationIsQuitting = true;
	}

}
