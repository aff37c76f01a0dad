/*
 * Handles a boost press: a zero count opens the diamond shop, a pre-level boost is toggled, and
 * any other boost is spent at once.
 */
using Mog;
using UnityEngine;

public class BoostDialogUI : MogSingletonSafe<BoostDialogUI> {
	public void BoostButtonPressed(BoostType boost, Transform from) {
		BoostManager boostManager = MogSingleton<BoostManager>.Instance;
		if (boostManager.GetBoostCount(boost) == 0) {
			MogSingletonSafe<PopupCanvas>.Instance.Show(PopupCanvas.PopupType.DIAMOND_SHOP);
		} else if (boost.IsPreLevelBoost()) {
			boostManager.TogglePreLevelBoost(boost);
		} else {
			boostManager.UseBoost(boost);
		}
	}
}
