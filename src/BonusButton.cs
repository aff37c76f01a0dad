/*
 * Button text shows the localized ready string while the bonus level manager reports the level
 * available, otherwise its remaining-time string; clicking asks the scene's bonus UI controller to
 * show the pre-roll.
 */
using Google2u;
using Mog;
using UnityEngine;

public class BonusButton : MogUpdater {
	[SerializeField]
	private MogText timerText;

	private GameObject bonusPreRoll;

	void OnEnable() {
		base.OnEnable ();
		// Sets the ready text at once on enable; when unavailable the text waits for the next
		// update tick.
		Check ();
	}

	private void Check() {
		if (MogSingleton<BonusLevelManager>.Instance.IsAvailable ()) {
			timerText.Set(TextStrings.Get(Localization.rowIds.ID_READY));
		}
	}

	protected override void MogUpdate ()
	{
		if (MogSingleton<BonusLevelManager>.Instance.IsAvailable ()) {
			timerText.Set(TextStrings.Get(Localization.rowIds.ID_READY));
		} else {
			timerText.Set (MogSingleton<BonusLevelManager>.Instance.GetRemainingTimeString ());
		}
	}

	public void ButtonClicked() {
		MogSingletonScene<BonusUIController>.Instance.ShowPreRoll();
	}
}
