// Stand-in for the maker's Mog framework: random picks, strings, JSON over prefs, extension methods and the log.
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Newtonsoft.Json;
using UnityEngine;

namespace Mog {
	public static class MogRandom {
		public static T pickRandom<T>(params T[] items) {
			return items[UnityEngine.Random.Range(0, items.Length)];
		}

		public static T pickRandom<T>(List<T> items) {
			return items[UnityEngine.Random.Range(0, items.Count)];
		}
	}

	public static class MogStringLib {
		public const string blankStr = "";

		public static string getNumberString(int number, bool shortForm) {
			return shortForm && number >= 1000 ? number / 1000 + "K" : number.ToString();
		}

		public static string GetTimeStringFromSeconds(int seconds) {
			return new TimeSpan(0, 0, seconds).ToMogString();
		}
	}

	public static class MogJsonConvert {
		public static T DeserializeObscuredPrefs<T>(string key) {
			string json = ObscuredPrefs.GetString(key);
			return string.IsNullOrEmpty(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
		}
	}

	public static class MogExtensions {
		public static string Serialize(this object obj) {
			return JsonConvert.SerializeObject(obj);
		}

		public static string ToMogString(this TimeSpan span) {
			return ((int)span.TotalMinutes).ToString("00") + ":" + Math.Abs(span.Seconds).ToString("00");
		}

		public static string ToMogString<T>(this IEnumerable<T> items) {
			return "[" + string.Join(", ", items) + "]";
		}

		public static void Shuffle<T>(this IList<T> items) {
			for (int i = items.Count - 1; i > 0; i--) {
				int j = UnityEngine.Random.Range(0, i + 1);
				(items[i], items[j]) = (items[j], items[i]);
			}
		}
	}
}

public static class MogLog {
	public static void Error(string message, UnityEngine.Object context = null) {
		Debug.LogError(message);
	}

	public static void Info(string message) {
		Debug.Log(message);
	}
}
