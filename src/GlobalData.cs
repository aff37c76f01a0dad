/*
 * Static access to level progress kept in prefs and to the bonus level configs from
 * BonusLevelConfigDownloader. SetCurrentBonusLevel advances the stored bonus level and
 * GetCurrentBonusConfig reads its config back.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;

public static class GlobalData {
	const string PP_KEY_CURRENT_LEVEL = "GlobalData.CurrentLevel";
	const string PP_KEY_CURRENT_BONUS_LEVEL = "GlobalData.CurrentBonusLevel";

	public class BonusLevelConfigData {
		public int Duration { get; private set; }
		public int MinCoin { get; private set; }
		public int MaxCoin { get; private set; }
		public int MinBoost { get; private set; }
		public int MaxBoost { get; private set; }
		public int TimeBubbles { get; private set; }

		public BonusLevelConfigData(int level, int duration, int minCoin, int maxCoin, int minBoost, int maxBoost, int timeBubbles) {
			Duration = duration;
			MinCoin = minCoin;
			MaxCoin = maxCoin;
			MinBoost = minBoost;
			MaxBoost = maxBoost;
			TimeBubbles = timeBubbles;
		}
	}

	public static int GetCurrentLevel() {
		// The level is 1 when nothing was saved.
		return ObscuredPrefs.GetInt(PP_KEY_CURRENT_LEVEL, 1);
	}

	public static bool IsBonusLevel() {
		return BonusLevelManager.IsBonusLevelActive;
	}

	public static void SetCurrentBonusLevel() {
		// Saves the smallest configured level above the stored one, wrapping to the lowest: with
		// levels 1, 2, 5 and 2 stored it saves 5, and with 5 stored it saves 1. With no configs,
		// levels[0] throws.
		int[] levels = BonusLevelConfigDownloader.GetRawData().Keys.OrderBy(l => l).ToArray();
		int current = ObscuredPrefs.GetInt(PP_KEY_CURRENT_BONUS_LEVEL, 0);
		ObscuredPrefs.SetInt(PP_KEY_CURRENT_BONUS_LEVEL, levels.FirstOrDefault(l => l > current, levels[0]));
	}

	public static BonusLevelConfigData GetCurrentBonusConfig() {
		var data = BonusLevelConfigDownloader.GetRawData();
		int current = ObscuredPrefs.GetInt(PP_KEY_CURRENT_BONUS_LEVEL, 0);
		// An unknown stored level, such as the default 0 before any bonus level is set, falls back
		// to the lowest configured level.
		return data.ContainsKey(current) ? data[current] : data[data.Keys.Min()];
	}
}
