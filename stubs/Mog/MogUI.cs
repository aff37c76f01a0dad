// Stand-in for the maker's Mog framework: settings, texts, updater, buttons, toast and loading.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Mog {
	public class MogSetting : MogSingleton<MogSetting> {
		public class UserSetting {
			public bool musicOn = true;
			public bool bonusLevelNotificationOn = true;
		}

		public static bool HasUserSetting { get; private set; }

		public UserSetting userSetting = new UserSetting();

		public MogSetting() {
			HasUserSetting = true;
		}
	}

	public class MogText : MonoBehaviour {
		public string text;

		public void Set(string value) {
			text = value;
		}
	}

	public class MogUpdater : MonoBehaviour {
		protected void OnEnable() {
			MogUpdate();
		}

		void Update() {
			MogUpdate();
		}

		protected virtual void MogUpdate() {
		}
	}

	public class MogButtonInteractable : MonoBehaviour {
		protected float time = 0.5f;
		private Button button;
		private float lastClick = float.MinValue;

		protected void Awake() {
			button = GetComponent<Button>() ?? gameObject.AddComponent<Button>();
		}

		protected void OnEnable() {
			button.onClick += Clicked;
		}

		protected void OnDisable() {
			button.onClick -= Clicked;
		}

		void Clicked() {
			if (Time.time - lastClick >= time) {
				lastClick = Time.time;
				OnClick();
			}
		}

		protected virtual void OnClick() {
		}
	}

	public class MogToast : MogSingletonSafe<MogToast> {
		public string message;

		public bool IsVisible { get; private set; }

		public void ShowMog(string text, float seconds) {
			message = text;
			IsVisible = true;
			StartCoroutine(Hide(seconds));
		}

		IEnumerator Hide(float seconds) {
			yield return new WaitForSeconds(seconds);
			IsVisible = false;
		}
	}

	public class MogLoading : MogSingletonSafe<MogLoading> {
		public void ShowLevelLoadingEffect(int scene) {
			SceneManager.LoadScene(scene);
		}
	}
}

public class MogAudioSource : MonoBehaviour {
	public AudioClip clip;
	public float volume = 1;

	public bool isPlaying { get; private set; }

	public void Play() {
		isPlaying = clip != null;
	}

	public void Stop() {
		isPlaying = false;
	}
}
