/*
 * Drives the panel shown before the bonus level. When BonusLevelManager reports the level
 * available, only the play button shows. Otherwise the panel shows the buy button with its price,
 * the elapsed-time text, a progress bar and notifyMe. While waiting, MogUpdate refreshes the timer
 * each update and calls Check again once the level becomes available, which switches the panel to
 * its ready state.
 */
using Mog;
using UnityEngine;

public class BonusPreRollUI : MogUpdater {

	[SerializeField]
	private PlaneTweener tweenMe;

	[SerializeField]
	private GameObject playBtn;

	[SerializeField]
	private GameObject buyBtn;

	[SerializeField]
	private MogText priceTxt;

	[SerializeField]
	private MogText timerTxt;

	[SerializeField]
	private ProgressBar_Controller timerBar;

	[SerializeField]
	private GameObject notifyMe;

	private string totalTime;

	private bool isBonusLevelReady;

	void Awake() {
		Check ();
	}
		
	void Check() {
		// Total wait in minutes as text, e.g. 1800 s gives "30".
		totalTime = (AppConfig.GetBonusLevelTime() / 60f).ToString();
		isBonusLevelReady = MogSingleton <BonusLevelManager>.Instance.IsAvailable ();
		if (isBonusLevelReady) {
			MarkBonusLevelReady ();
		} else {
			ResetBonusLevel ();
		}
	}

	void MarkBonusLevelReady() {
		playBtn.SetActive (true);
		buyBtn.SetActive (false);

		timerTxt.gameObject.SetActive (false);
		timerBar.gameObject.SetActive (false);
		notifyMe.SetActive (false);
	}

	void ResetBonusLevel() {
		playBtn.SetActive (false);
		buyBtn.SetActive (true);

		timerTxt.gameObject.SetActive (true);
		timerBar.gameObject.SetActive (true);

		priceTxt.Set (GetBonusLevelPrice().ToString() + MogStringLib.blankStr);
		notifyMe.SetActive (true);
	}
		
    private int GetBonusLevelPrice()
    {
        // Base price 40 scaled by the config factor and truncated, e.g. factor 1.5 gives 60.
        return (int)(AppConfig.ConfigAdjustFactor * 40);
    }

	protected override void MogUpdate ()
	{
		base.MogUpdate ();
		if (!isBonusLevelReady) {		
			if (MogSingleton <BonusLevelManager>.Instance.IsAvailable ()) {
				Check ();
			} else {
				timerTxt.Set (MogSingleton <BonusLevelManager>.Instance.GetElapsedMinutesString () + " / " + totalTime + " Mins");
				// The bar fills from 0 to 1 as the wait runs out. With 450 s left of 1800 s it
				// shows 0.75.
				timerBar.CurValue = 1f - MogSingleton <BonusLevelManager>.Instance.GetRemainingSeconds () / AppConfig.GetBonusLevelTime();
			}
		}
	}
		

	public void PlayBonusLevel() {
		MogSingleton <BonusLevelManager>.Instance.BonusLevelStarted ();
	}

	public void PaidPlayBonusLevel() {
		MogSingleton <BonusLevelManager>.Instance.PaidBounsLevel();
	}

	public void ButtonClosed() {
		tweenMe.CloseDisable();
	}
}
