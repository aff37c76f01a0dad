/*
 * Runs the bonus level's on-screen HUD: the timer bar and text, the coin and boost counters, and
 * icons that fly from a pickup's position to its counter. Gameplay calls UpdateTimer with the
 * seconds left and the OnXCollected methods with new totals. A counter's text changes, and the
 * counter pulses, only when its icon arrives, through the callback passed to MoveMe.
 * SetTopAndBottom shows the selected booster's icon and tweens in the top panel.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Mog;

public class BonusSceneController : MonoBehaviour {

	[SerializeField]
	private TweenMe topPanel;
    
	[SerializeField]
	private GameObject levelCompleteMenu;

	[SerializeField]
	private ProgressBar_Controller timerBar;

	[SerializeField]
	private GameObject rewardPrefab;

	[SerializeField]
	private Transform canvasUI;

	[SerializeField]
	private Image selectBoostImg;


	public TweenScale coinObj;
	public TweenScale boostObj;
	public TweenScale timerObj;

	TextMeshProUGUI timerTxt, boostTxt, coinTxt;
	bool isTopPanelActive;

	public List<GameObject> rewardInstances;

	void Start() {
		timerTxt = timerObj.GetComponentInChildren<TextMeshProUGUI> ();
		boostTxt = boostObj.GetComponentInChildren<TextMeshProUGUI> ();
		coinTxt = coinObj.GetComponentInChildren<TextMeshProUGUI> ();
	}

	public void QuitAndGoHome() {
		MogSingletonScene <GameSceneController>.Instance.GoToHomeScene();
	}

	public void UpdateTimer(float t) {
		float totalTime = MogSingletonScene <BonusGameplayController>.Instance.bonusLevelPlayTime;
		// The ratio grows as time runs down: with 60 s total and 15 s left the bar shows 0.75.
		float timeRatio = (totalTime - t) / totalTime;
		timerBar.CurValue = timeRatio;

		timerTxt.text = MogStringLib.GetTimeStringFromSeconds((int)t);
	}

	public void OnTimeCollected(Vector3 position) {
		// A time pickup only pulses the timer; its text is refreshed by the next UpdateTimer call.
		ShowRewardRecieveEffect (MogSingletonSafe <SpriteLoader>.Instance.others.bonusLevelTimer, position, timerTxt, () => {
			timerObj.StartTween ();
		});
	}

	public void OnCoinCollected(int count, Vector3 position) {
		ShowRewardRecieveEffect (MogSingleton <GiftManager>.Instance.GetGiftIcon(GiftManager.GiftType.GEMS), position, coinTxt, () => {
			// count is the new running total, written only when the flying icon lands.
			coinTxt.text = count + MogStringLib.blankStr;
			coinObj.StartTween ();
		});
	}

	public void OnBoostCollected(int count, Vector3 position) {
		ShowRewardRecieveEffect (MogSingleton <GiftManager>.Instance.GetGiftIcon(MogSingleton <BonusLevelManager>.Instance.SelectedBoosterGift), position, boostTxt, () => {
			boostTxt.text = count + MogStringLib.blankStr;
			boostObj.StartTween ();
		});
	}

	public void SetTopAndBottom() {
		selectBoostImg.sprite = MogSingleton<GiftManager>.Instance.GetGiftIcon (MogSingleton<BonusLevelManager>.Instance.SelectedBoosterGift);
		ShowTopPanel (true, true);
	}

	public void ShowTopPanel(bool show, bool tween) {
		if (tween) {
			// Passed by ref so GameSceneController can update isTopPanelActive along with the
			// tween.
			MogSingletonScene <GameSceneController>.Instance.ShowPanel(show, ref topPanel, ref isTopPanelActive);
		} else {
			topPanel.gameObject.SetActive (show);
		}
	}

	GameObject GetActiveRewardObj() {
		for (int i = 0; i < rewardInstances.Count; i++) {
			if (rewardInstances[i].activeInHierarchy) {
				return rewardInstances[i];
			}
		}
		var obj = Instantiate (rewardPrefab, canvasUI);
		rewardInstances.Add (obj);
		return obj;
	}
		
	public void ShowRewardRecieveEffect(Sprite sprite, Vector3 startPosition, TextMeshProUGUI countText, System.Action onMoveComplete) {
		// A new instance is made for every pickup, so several icons can be in flight at once.
		var obj = Instantiate (rewardPrefab, canvasUI);
		obj.transform.position = startPosition;
		obj.transform.rotation = Quaternion.identity;
		// The icon Image sits on the prefab's second child.
		obj.transform.GetChild (1).GetComponent<Image> ().sprite = sprite;

		MoveMe moveMe = obj.GetComponent<MoveMe>();
		moveMe.travelTime = 0.75f;
		moveMe.destination = countText.transform;
		moveMe.transform.localScale = Vector3.one;
		moveMe.Show (1, onMoveComplete);
	}
}
