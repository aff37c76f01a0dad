/*
 * Toggles the game screen's top, bottom and boost panels and leaves for the home scene through the
 * loading effect.
 */
using Mog;
using UnityEngine;

public class GameSceneController : MogSingletonScene<GameSceneController> {
	const int HOME_SCENE = 1;

	[SerializeField] private TweenMe topPanel;
	[SerializeField] private GameObject bottomPanel;
	[SerializeField] private GameObject boostButtonsPanel;

	private bool isTopPanelActive = true;

	public bool EnableBottomPanel {
		set { bottomPanel.SetActive(value); }
	}

	public bool EnableBoostButtons {
		set { boostButtonsPanel.SetActive(value); }
	}

	public void ShowTopPanel(bool show, bool tween) {
		ShowPanel(show, ref topPanel, ref isTopPanelActive);
	}

	/// <summary>
	/// Keeps the given flag equal to the panel's active state; both are passed by ref, so the
	/// caller's own fields change.
	/// </summary>
	public void ShowPanel(bool show, ref TweenMe panel, ref bool isActive) {
		isActive = show;
		panel.gameObject.SetActive(show);
	}

	public void GoToHomeScene() {
		MogSingletonSafe<MogLoading>.Instance.ShowLevelLoadingEffect(HOME_SCENE);
	}
}
