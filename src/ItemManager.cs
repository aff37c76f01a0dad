/*
 * Holds the gem count, loaded and saved through prefs. TrySpendGems spends only when enough gems
 * remain and otherwise returns false with nothing changed.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Mog;

public class ItemManager : MogSingleton<ItemManager> {
	const string PP_KEY_GEMS = "ItemManager.Gems";

	private int gems;

	protected override void Save() {
		base.Save();
		ObscuredPrefs.SetInt(PP_KEY_GEMS, gems);
	}

	protected override void RefreshPause() {
		base.RefreshPause();
		gems = ObscuredPrefs.GetInt(PP_KEY_GEMS, 0);
	}

	public bool TrySpendGems(int count, ReasonLabel reason) {
		if (gems < count) {
			return false;
		}
		gems -= count;
		return true;
	}

	public void AddGems(int count) {
		gems += count;
	}
}
