/*
 * Extension helpers that classify boosts and characters and give display text.
 */
using System;

public static class Extensions {
	public static bool IsGameplayBoost(this BoostType boost) {
		return boost == BoostType.Bomb || boost == BoostType.Fireball;
	}

	public static bool IsPreLevelBoost(this BoostType boost) {
		return boost == BoostType.ExtraMoves || boost == BoostType.AimLine;
	}

	/// <summary>
	/// True for any value other than 0, so None in these enums counts as not specific.
	/// </summary>
	public static bool IsSpecific(this Enum value) {
		return Convert.ToInt32(value) != 0;
	}

	/// <summary>
	/// Underscores become spaces: FlyAway_Bird_Pink gives FlyAway Bird Pink.
	/// </summary>
	public static string GetName(this Enum value) {
		return value.ToString().Replace('_', ' ');
	}

	public static string GetDescription(this BoostType boost) {
		switch (boost) {
		case BoostType.Bomb:
			return "Blasts every bubble around it.";
		case BoostType.Fireball:
			return "Burns through every bubble in its way.";
		case BoostType.ExtraMoves:
			return "Start the level with extra moves.";
		case BoostType.AimLine:
			return "A longer aim line for the whole level.";
		}
		// None and any value outside the four cases get an empty description.
		return String.Empty;
	}

	public static bool IsWalkAnimal(this Animals animal) {
		return animal == Animals.Fox;
	}

	public static bool IsFlyBird(this Animals animal) {
		return animal == Animals.Owl;
	}

	public static bool IsFlyBird(this RescueBirdTheme theme) {
		return theme != RescueBirdTheme.None;
	}
}
