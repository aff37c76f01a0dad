using System;
using System.IO;
using System.Linq;
using Mog;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
	protected const string REMAINING_KEY = "BonusLevelManager.PlayTimeRemaining";
	protected const string PENDING_KEY = "BonusLevelManager.PendingGifts";
	protected readonly StringWriter log = new StringWriter();

	protected GameTest() {
		Host.Reset();
		BonusLevelManager.IsBonusLevelActive = false;
		Console.SetError(log);
	}

	protected static void StartHome() {
		Scenes.Build();
		SceneManager.LoadScene(Scenes.HOME);
		Host.Frame(0.05f);
	}

	protected static GameObject Find(string path) {
		return UnityEngine.Object.FindObjectsOfType<GameObject>().FirstOrDefault(g => ((g.transform.parent == null ? "" : g.transform.parent.gameObject.name) + "/" + g.name).EndsWith(path));
	}

	protected static T Get<T>(string path) where T : Component {
		return Find(path).GetComponent<T>();
	}

	protected static string Text(string path) {
		return Get<MogText>(path).text;
	}

	protected static void Click(string path) {
		Get<Button>(path).OnPointerClick();
	}

	protected static float Remaining() {
		Application.focusChanged(false);
		return PlayerPrefs.GetFloat(REMAINING_KEY);
	}

	protected static void UseConfig(string rows) {
		Resources.root = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(Resources.root, "MapData"));
		File.WriteAllText(Path.Combine(Resources.root, "MapData", "BonusLevelsConfig.csv"), rows);
	}
}
