/*
 * Toggle button that flips the user setting for bonus level notifications and shows the on or off
 * sprite to match.
 */
using Mog;
using UnityEngine;
using UnityEngine.UI;

public class BonusLevelNotificationToggleButton : MogButtonInteractable {
	public Sprite on;
	public Sprite off;

	public Image img;

	private bool isOn;

	void Awake() {
		// The click interaction time is set before the base Awake runs.
		this.time = 0.3f;

		base.Awake();

		if (img == null) {
			img = GetComponent<Image>();
		}
	}

	void OnEnable() {
		base.OnEnable();
		// Defaults to on when no user setting exists yet.
		isOn = true;
		if (MogSetting.HasUserSetting) {
			isOn = MogSingleton<MogSetting>.Instance.userSetting.bonusLevelNotificationOn;
		}

		SetSprite();
	}

	protected override void OnClick() {
		base.OnClick();

		isOn = !isOn;
		SetSprite();

		// Writes the new state straight into the shared user setting object.
		MogSingleton<MogSetting>.Instance.userSetting.bonusLevelNotificationOn = isOn;
	}

	private void SetSprite() {
		img.sprite = isOn ? on : off;
	}
}
