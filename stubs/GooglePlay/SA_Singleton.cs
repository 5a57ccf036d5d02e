// Stand-in for the Android Native plugin (Google Play): SA.Common.Pattern.SA_Singleton, the plugin's find-or-create singleton base.
using UnityEngine;

namespace SA.Common.Pattern
{
	public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T _instance = null;

		public static T instance { get { return Instance; } }

		public static T Instance {
			get {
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

		protected virtual void OnDestroy() {
			_instance = null;
		}
	}
}
