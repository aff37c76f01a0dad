/*
 * Maps boosts and the dragon, animal and bird themes to the levels that unlock them. IsUnlocked
 * compares the saved current level with a boost's level, and the ToUnlock methods name what
 * unlocks exactly at a given level.
 */
using System.Collections.Generic;
using System.Linq;
using Mog;

public class UnlockManager : MogSingleton<UnlockManager> {
	public Dictionary<BoostType, int> boostUnlockMap = new Dictionary<BoostType, int> {
		{ BoostType.ExtraMoves, 2 }, { BoostType.AimLine, 4 }, { BoostType.Bomb, 6 }, { BoostType.Fireball, 9 }
	};
	private Dictionary<EnemyTheme, int> dragonUnlockMap = new Dictionary<EnemyTheme, int> { { EnemyTheme.Dragon, 15 } };
	private Dictionary<Animals, int> animalUnlockMap = new Dictionary<Animals, int> { { Animals.Fox, 8 }, { Animals.Owl, 12 } };
	private Dictionary<RescueBirdTheme, int> babyBirdUnlockMap = new Dictionary<RescueBirdTheme, int> { { RescueBirdTheme.FlyAway_Bird_Green, 11 } };

	public bool IsUnlocked(BoostType boost) {
		// Throws for a boost missing from the map, such as None.
		return GlobalData.GetCurrentLevel() >= boostUnlockMap[boost];
	}

	public EnemyTheme ToUnlockDragonTheme(int level) {
		return ToUnlock(dragonUnlockMap, level);
	}

	public Animals ToUnlockAnimal(int level) {
		return ToUnlock(animalUnlockMap, level);
	}

	public RescueBirdTheme ToUnlockBabyBirdTheme(int level) {
		return ToUnlock(babyBirdUnlockMap, level);
	}

	public BoostType ToUnlockBoost(int level) {
		return ToUnlock(boostUnlockMap, level);
	}

	private static T ToUnlock<T>(Dictionary<T, int> unlockMap, int level) {
		// With no entry at level, FirstOrDefault gives a default pair whose key is the enum's 0
		// value, None here: ToUnlockBoost(6) gives Bomb, ToUnlockBoost(7) gives None.
		return unlockMap.FirstOrDefault(pair => pair.Value == level).Key;
	}
}
