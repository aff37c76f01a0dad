// Stand-ins for the plug-ins the game uses: LeanTween, Anti-Cheat Toolkit's ObscuredPrefs (plain, not obscured), UnbiasedTime, UnicodeManualText.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LTDescr {
	public int id;
	internal float time, from, to, passed;
	internal Action<float> onUpdate;
	internal Action onComplete;

	/// <summary>
	/// The flag is ignored in this stub; in LeanTween, true makes the tween run on unscaled real
	/// time.
	/// </summary>
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) {
		return this;
	}

	public LTDescr setOnComplete(Action onComplete) {
		this.onComplete = onComplete;
		return this;
	}
}

public static class LeanTween {
	static int lastId;
	internal static List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action callback) {
		return Add(new LTDescr { time = delayTime, onComplete = callback });
	}

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) {
		return Add(new LTDescr { time = time, from = from, to = to, onUpdate = callOnUpdate });
	}

	public static void cancel(int id) {
		tweens.RemoveAll(t => t.id == id);
	}

	static LTDescr Add(LTDescr tween) {
		tween.id = ++lastId;
		tweens.Add(tween);
		return tween;
	}

	internal static void Update(float deltaTime) {
		foreach (LTDescr tween in tweens.ToList().Where(t => tweens.Contains(t))) {
			tween.passed += deltaTime;
			float ratio = tween.time > 0 ? Math.Min(1, tween.passed / tween.time) : 1;
			tween.onUpdate?.Invoke(tween.from + (tween.to - tween.from) * ratio);
			if (ratio >= 1) {
				tweens.Remove(tween);
				tween.onComplete?.Invoke();
			}
		}
	}
}

namespace CodeStage.AntiCheat.ObscuredTypes {
	public static class ObscuredPrefs {
		public static string GetString(string key, string defaultValue = "") {
			return PlayerPrefs.GetString(key, defaultValue);
		}

		public static void SetString(string key, string value) {
			PlayerPrefs.SetString(key, value);
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public static void SetInt(string key, int value) {
			PlayerPrefs.SetInt(key, value);
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			return PlayerPrefs.GetFloat(key, defaultValue);
		}

		public static void SetFloat(string key, float value) {
			PlayerPrefs.SetFloat(key, value);
		}

		public static void DeleteKey(string key) {
			PlayerPrefs.DeleteKey(key);
		}
	}
}

public class UnbiasedTime {
	public static readonly UnbiasedTime Instance = new UnbiasedTime();

	/// <summary>
	/// Gives the plain system clock here, unlike UnbiasedTime, which guards against changes to the
	/// device clock.
	/// </summary>
	public DateTime UtcNow() {
		return DateTime.UtcNow;
	}
}

public class UnicodeManualText : MonoBehaviour {
}
