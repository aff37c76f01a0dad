/*
 * Runs a timed bonus round on top of the regular gameplay controller. Initialize hides the panels,
 * starts the bonus level, tunes shooting speeds and reads the round length. IsTimeOver then
 * advances an internal clock each call, and reward bubble bursts update coin, boost and time
 * counts. BonusLevelComplete reports the counts and plays a win sequence before returning home.
 */
using System.Collections;
using System.Collections.Generic;
using Mog;
using UnityEngine;

public class BonusGameplayController : MogSingletonScene<BonusGameplayController> {
	
	[SerializeField]
	private BonusSceneController bonusSceneController;

	[SerializeField]
	private TextEffects textEffect;

	[SerializeField]
	private GameObject txtRemainObj;

	[SerializeField]
	private GameObject infiniteObj;

	[HideInInspector]
	public float bonusLevelPlayTime;

	float playTime;

	int coinCollected;
	int boostCollected;

	public void Initialize() {
		Mog.MogSingletonScene<GameSceneController>.Instance.ShowTopPanel(false, false);
		Mog.MogSingletonScene<GameSceneController>.Instance.EnableBottomPanel = false;

		MogSingleton <BonusLevelManager>.Instance.StartBonusLevel ();	
		txtRemainObj.GetComponent<MeshRenderer> ().enabled = false;
		infiniteObj.SetActive (true);

		playTime = 0;
		coinCollected = 0;
		boostCollected = 0;
		Mog.MogSingletonScene<GameplayController>.Instance.flyingSpeed = 0.16f;
		Mog.MogSingletonScene<GameplayController>.Instance.shootGap = 0.4f;
		Mog.MogSingletonScene<GameplayController>.Instance.loadingBubbleTime = 0.38f;
		Mog.MogSingletonScene<GameplayController>.Instance.loadingBubbleSwapTime = 0.35f;

		// A configured Duration of 0 falls back to 60 seconds; a Duration of 90 gives a 90-second
		// round.
		bonusLevelPlayTime = GlobalData.GetCurrentBonusConfig().Duration == 0 ? 60 : GlobalData.GetCurrentBonusConfig().Duration;
	}

	public void ShowTopBar() {
		bonusSceneController.SetTopAndBottom();
		Mog.MogSingletonScene<GameSceneController>.Instance.EnableBoostButtons = false;
	}

	public bool IsTimeOver() {
		// The clock advances by the frame delta on every call, so calling this more than once per
		// frame shortens the round.
		playTime += Time.deltaTime;
		bonusSceneController.UpdateTimer(playTime);

		return playTime > bonusLevelPlayTime;
	}

	public bool IsTensionTime(){
		// True once fewer than 11 seconds remain: a 60-second round with 49.5 played leaves 10.5,
		// so tension starts.
		return ( bonusLevelPlayTime - playTime < 11);
	}

	public void OnRewardBubbleBurst(int id, Vector3 position) {
		// Any id other than 11, 12 or 13 is ignored.
		switch(id) {
		case 11:
			coinCollected++;
			bonusSceneController.OnCoinCollected(coinCollected, position);
			break;
		case 12:
			boostCollected++;
			bonusSceneController.OnBoostCollected(boostCollected, position);
			break;
		case 13:
			// Rewinds the clock by 2 seconds, which lengthens the remaining round; playTime may go
			// below zero.
			playTime = playTime - 2f;
			bonusSceneController.OnTimeCollected( position);
			break;
		}
	}

	public void BonusLevelComplete() {
		StartCoroutine (_BonusLevelComplete());
	}

	IEnumerator _BonusLevelComplete() {
		GameplayController gameplay = Mog.MogSingletonScene<GameplayController>.Instance;

		gameplay.gameEnded = true;
		gameplay.IsGameTouchActive = false;
		gameplay.HideFlyingBubbles();
		gameplay._shootArrow.gameObject.SetActive(false);

		// Collected coins and boosts are reported before any of the waits below.
		MogSingleton <BonusLevelManager>.Instance.EndBonusLevel (coinCollected, boostCollected);

		gameplay.canon.ResetCanon(0f);
		gameplay._usingArrow = false;

		MogSingletonScene<GameplayAnimReporter>.Instance.Normal();
		// Waits one frame after the normal animation before the win text and animation.
		yield return null;

		textEffect.Win (null);
		gameplay._shootArrow.gameObject.SetActive (false);

		MogSingletonScene<GameplayAnimReporter>.Instance.Win();
		yield return new WaitForSeconds(1.2f);

		MogSingletonSafe<BgMusicManager>.Instance.PlayWinClip();
		yield return new WaitForSeconds(1f);
		MogSingletonSafe<BaseManager>.Instance.CreatePlayAudioObject(MogRandom.pickRandom(MogSingletonSafe<BaseManager>.Instance.ingameEffect.victory));

		// Home is loaded about 5.2 seconds after the win animation starts: 1.2, then 1, then 3
		// seconds.
		yield return new WaitForSeconds(3f);
		MogSingletonScene<GameSceneController>.Instance.GoToHomeScene();
	}
}
