// Stand-in for Unity's object model: objects, game objects, components and the messages Unity sends them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		internal Object Copy() {
			Object copy = (Object)MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be passed in this stub; Unity also takes a component and returns
		/// the matching component on the copy.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent = null) where T : Object {
			var map = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)(Object)original).Clone(map);
			foreach (Component component in map.Values.OfType<Component>()) {
				component.Remap(map);
			}
			copy.transform.SetParent(parent, false);
			return (T)(Object)copy;
		}

		/// <summary>
		/// This stub destroys at once and handles only GameObjects, throwing for a component; Unity
		/// defers destruction to the end of the frame and can destroy a component alone.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj == null) {
				return;
			}
			GameObject go = (GameObject)obj;
			go.transform.parent?.children.Remove(go.transform);
			foreach (GameObject g in go.Tree().ToList()) {
				foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>()) {
					behaviour.Kill();
				}
				g.destroyed = true;
				GameObject.all.Remove(g);
			}
		}

		public static void DontDestroyOnLoad(Object obj) {
			(obj as GameObject ?? ((Component)obj).gameObject).dontDestroy = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool dontDestroy;

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Refresh();
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// This stub searches inactive children as well; Unity's default skips inactive objects.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component {
			return Tree().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		public void SetActive(bool value) {
			activeSelf = value;
			Refresh();
		}

		internal IEnumerable<GameObject> Tree() {
			return transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);
		}

		internal void Refresh() {
			foreach (GameObject g in Tree().ToList()) {
				foreach (MonoBehaviour behaviour in g.components.OfType<MonoBehaviour>().ToList()) {
					behaviour.Refresh();
				}
			}
		}

		internal GameObject Clone(Dictionary<Object, Object> map) {
			GameObject copy = (GameObject)Copy();
			copy.dontDestroy = false;
			copy.components = components.Select(c => (Component)(map[c] = c.Copy())).ToList();
			copy.transform = (Transform)map[transform];
			copy.transform.children = new List<Transform>();
			map[this] = copy;
			all.Add(copy);
			foreach (Transform child in transform.children) {
				copy.transform.children.Add(child.gameObject.Clone(map).transform);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component {
			return gameObject.GetComponentInChildren<T>();
		}

		internal void Remap(Dictionary<Object, Object> map) {
			for (Type type = GetType(); type != typeof(Object); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (field.GetValue(this) is Object value && map.TryGetValue(value, out Object copy)) {
						field.SetValue(this, copy);
					}
				}
			}
		}
	}

	public class Transform : Component {
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// A plain field here; in Unity, position is the world position, derived through the
		/// parents.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		/// <summary>
		/// worldPositionStays is ignored in this stub; Unity adjusts the local transform to keep
		/// the world placement when it is true.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays = true) {
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
			gameObject.Refresh();
		}
	}

	public class Behaviour : Component {
		private bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				(this as MonoBehaviour)?.Refresh();
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		bool awoken, live;
		internal bool started;

		internal bool IsLive {
			get { return live && !destroyed; }
		}

		internal void Refresh() {
			if (destroyed) {
				return;
			}
			bool active = gameObject.activeInHierarchy;
			if (active && !awoken) {
				awoken = true;
				Send("Awake");
			}
			if (active && enabled != live) {
				live = enabled;
				Send(live ? "OnEnable" : "OnDisable");
			} else if (!active && live) {
				live = false;
				Send("OnDisable");
			}
		}

		internal void Kill() {
			if (live) {
				live = false;
				Send("OnDisable");
			}
			if (awoken) {
				Send("OnDestroy");
			}
			destroyed = true;
		}

		internal void Send(string message) {
			if (!messages.TryGetValue((GetType(), message), out MethodInfo method)) {
				for (Type type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType) {
					method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				messages[(GetType(), message)] = method;
			}
			try {
				method?.Invoke(this, null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		public Coroutine StartCoroutine(System.Collections.IEnumerator routine) {
			var coroutine = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}
	}
}
