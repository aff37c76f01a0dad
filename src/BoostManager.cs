/*
 * Keeps boost counts in prefs under keys such as BoostManager.Bomb, plus the set of pre-level
 * boosts chosen for the next level, and raises BoostChanged after every change. RefreshPause loads
 * the four counts and Save writes the loaded counts back; the chosen set is not saved. A type
 * never loaded, such as None, makes GetBoostCount and AddBoost throw.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Mog;

public class BoostManager : MogSingleton<BoostManager> {
	const string PP_KEY_PREFIX = "BoostManager.";

	public static event Action BoostChanged;

	private Dictionary<BoostType, int> counts = new Dictionary<BoostType, int>();
	private HashSet<BoostType> activated = new HashSet<BoostType>();

	protected override void Save() {
		base.Save();
		foreach (var pair in counts) {
			ObscuredPrefs.SetInt(PP_KEY_PREFIX + pair.Key, pair.Value);
		}
	}

	protected override void RefreshPause() {
		base.RefreshPause();
		foreach (BoostType boost in new[] { BoostType.Bomb, BoostType.Fireball, BoostType.ExtraMoves, BoostType.AimLine }) {
			counts[boost] = ObscuredPrefs.GetInt(PP_KEY_PREFIX + boost, 0);
		}
		Changed();
	}

	public int GetBoostCount(BoostType boost) {
		return counts[boost];
	}

	public bool IsPreLevelBoostActivated(BoostType boost) {
		return activated.Contains(boost);
	}

	public void AddBoost(BoostType boost, int quantity) {
		counts[boost] += quantity;
		Changed();
	}

	public void TogglePreLevelBoost(BoostType boost) {
		// Remove returns false when the boost is absent, so one call clears a chosen boost or,
		// failing that, chooses it.
		if (!activated.Remove(boost)) {
			activated.Add(boost);
		}
		Changed();
	}

	public void UseBoost(BoostType boost) {
		// Nothing stops the count here; BoostDialogUI reaches this only with a nonzero count.
		counts[boost]--;
		Changed();
	}

	private void Changed() {
		if (BoostChanged != null) {
			BoostChanged();
		}
	}
}
