/*
 * English text table whose order matches rowIds, so a row's number is its index into English.
 */
namespace Google2u {
	public class Localization {
		/// <summary>
		/// Both lists hold 12 entries; a new row needs its string at the same position, or every
		/// later lookup shifts.
		/// </summary>
		public enum rowIds {
			ID_READY, ID_PLAY_MORE,
			ID_HOW_TO_PLAY_DRAGON_1, ID_HOW_TO_PLAY_DRAGON_2,
			ID_HOW_TO_PLAY_ANIMAL_1, ID_HOW_TO_PLAY_ANIMAL_2,
			ID_HOW_TO_PLAY_ANIMAL_BIRD_1, ID_HOW_TO_PLAY_ANIMAL_BIRD_2,
			ID_HOW_TO_PLAY_BABY_BIRDS_FLY_1, ID_HOW_TO_PLAY_BABY_BIRDS_FLY_2,
			ID_HOW_TO_PLAY_HELP_1, ID_HOW_TO_PLAY_HELP_2
		}

		public static readonly string[] English = {
			"Ready", "Play more levels to unlock",
			"The dragon guards the birds.", "Hit it with bubbles to drive it away.",
			"A fox walks along the bubbles.", "Pop the bubbles under it to stop it.",
			"An owl flies over the board.", "Pop bubbles next to it to scare it off.",
			"Baby birds are trapped in bubbles.", "Free them before they fly away.",
			"Match 3 or more bubbles of one colour.", "Rescue every bird to win the level."
		};
	}
}
