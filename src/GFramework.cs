using UnityEngine;

namespace GFramework {

	/// <summary>
	/// A plain class made on first use.
	/// </summary>
	public class Singleton<T> where T : new() {
		static T sInstance;

		public static T instance {
			get {
				if (sInstance == null) sInstance = new T();
				return sInstance;
			}
			set { sInstance = value; }
		}
	}

	/// <summary>
	/// A component of the scene: the live one is the instance.
	/// </summary>
	public class SingletonMono<T> : MonoBehaviour where T : Component {
		public static T instance {
			get { return FindObjectOfType<T>(); }
		}
	}
}
