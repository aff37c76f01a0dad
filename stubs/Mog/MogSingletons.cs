// Stand-in for the maker's Mog framework: plain, scene and persistent singletons.
using UnityEngine;

namespace Mog {
	public class MogSingleton<T> where T : MogSingleton<T>, new() {
		private static T instance;

		public static T Instance {
			get {
				if (instance == null) {
					T created = instance = new T();
					Host.OnReset(() => instance = null);
					Application.focusChanged += focus => {
						if (focus) {
							created.RefreshPause();
						} else {
							created.Save();
						}
					};
					Application.quitting += created.Save;
					created.RefreshPause();
				}
				return instance;
			}
		}

		protected virtual void Save() {
		}

		protected virtual void RefreshPause() {
		}
	}

	public class MogSingletonSafe<T> : MonoBehaviour where T : MogSingletonSafe<T>, new() {
		private static T instance;

		public static bool HasInstance {
			get { return instance != null; }
		}

		public static T Instance {
			get {
				if (instance == null) {
					new GameObject(typeof(T).Name).AddComponent<T>();
				}
				return instance;
			}
		}

		protected void Awake() {
			instance = (T)this;
			DontDestroyOnLoad(gameObject);
		}
	}

	public class MogSingletonScene<T> : MonoBehaviour where T : MogSingletonScene<T> {
		private static T instance;

		public static T Instance {
			get { return instance; }
		}

		protected void Awake() {
			instance = (T)this;
		}
	}
}
