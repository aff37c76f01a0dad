// Stand-in for Unity's small types, assets, Resources, PlayerPrefs and Application events; no rendering or sound.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine("Error: " + message);
		}
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			return Math.Max(min, Math.Min(max, value));
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return max <= min ? min : random.Next(min, max);
		}

		/// <summary>
		/// Results run from min up to but never reaching max, because NextDouble stays below 1.
		/// This differs from Unity, where max is inclusive for the float overload.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one = new Vector3(1, 1, 1);
		public static Vector3 zero = new Vector3(0, 0, 0);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion();
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class Material : Object {
	}

	public class TextAsset : Object {
		readonly string text;

		public TextAsset(string text) {
			this.text = text;
		}

		public override string ToString() {
			return text;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class SerializeField : Attribute {
	}

	public class HideInInspector : Attribute {
	}

	public static class Application {
		/// <summary>
		/// Nothing in this stub raises focusChanged or quitting, unlike Unity, which raises them
		/// itself on focus changes and on quit.
		/// </summary>
		public static Action<bool> focusChanged;
		public static Action quitting;
	}

	public static class Resources {
		static readonly string defaultRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static string root = defaultRoot;
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Register(string path, GameObject prefab) {
			assets[path] = prefab;
			GameObject.all.Remove(prefab);
		}

		internal static void Reset() {
			assets.Clear();
			root = defaultRoot;
		}

		/// <summary>
		/// With no type given, this loads only a TextAsset, unlike Unity, where the one-argument
		/// Load returns an asset of any type.
		/// </summary>
		public static Object Load(string path) {
			return Load(path, typeof(TextAsset));
		}

		public static Object Load(string path, Type type) {
			string key = root + "|" + type.Name + "|" + path;
			if (assets.TryGetValue(path, out Object asset) || assets.TryGetValue(key, out asset)) {
				return asset;
			}
			string dir = Path.Combine(root, Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) {
				return null;
			}
			asset = type == typeof(TextAsset) ? new TextAsset(File.ReadAllText(file)) : (Object)Activator.CreateInstance(type);
			asset.name = Path.GetFileName(path);
			return assets[key] = asset;
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, string> values = new Dictionary<string, string>();
		internal static string file;

		public static void Load(string path) {
			file = path;
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('='))) {
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
			}
		}

		/// <summary>
		/// Writes nothing unless Load first gave a file path, unlike Unity, which saves to its own
		/// storage without one.
		/// </summary>
		public static void Save() {
			if (file != null) {
				File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
			}
		}

		public static string GetString(string key, string defaultValue = "") {
			return values.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : defaultValue;
		}

		public static void SetFloat(string key, float value) {
			values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void DeleteKey(string key) {
			values.Remove(key);
		}
	}
}

namespace UnityEngine.UI {
	public class Image : MonoBehaviour {
		public Sprite sprite;
		public float fillAmount = 1;
		public Material material;
	}

	public class Text : MonoBehaviour {
		public string text;
	}

	public class Button : MonoBehaviour {
		public Action onClick;

		public void OnPointerClick() {
			onClick?.Invoke();
		}
	}
}

namespace TMPro {
	public class TextMeshProUGUI : UnityEngine.MonoBehaviour {
		public string text;
	}
}
