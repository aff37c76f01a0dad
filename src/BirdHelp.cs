/*
 * Fills a help panel for the current level each time it is enabled. It asks UnlockManager what the
 * level unlocks and uses the first match in a fixed order: dragon theme, walking animal, flying
 * animal, flying baby-bird theme, then boost. The matching character is shown through
 * CharactersUI; a boost shows its icon through the blinker instead. The two text lines and heading
 * are filled to match. If nothing matches, a random one of three bird themes is shown with general
 * help text. Set lets a caller supply the blinker, falling back to this object's own ImageBlinker.
 */
using System;
using Google2u;
using Mog;
using UnityEngine;

public class BirdHelp : MonoBehaviour {
	public ImageBlinker blinker;
	public MogText t1;
	public MogText t2;
	public MogText heading;

	public void Set(ImageBlinker blink) {
		blinker = blink;
		if (blinker == null) {
			blinker = GetComponent<ImageBlinker> ();
		}
	}

	void OnEnable() {
		if (blinker == null) {
			blinker = GetComponent<ImageBlinker> ();
		}

		// All four lookups run on every enable, even though only the first match below is used.
		EnemyTheme et = MogSingleton <UnlockManager>.Instance.ToUnlockDragonTheme(GlobalData.GetCurrentLevel());
		Animals a = MogSingleton <UnlockManager>.Instance.ToUnlockAnimal(GlobalData.GetCurrentLevel());
		RescueBirdTheme rbt = MogSingleton <UnlockManager>.Instance.ToUnlockBabyBirdTheme(GlobalData.GetCurrentLevel());
		BoostType bt = MogSingleton <UnlockManager>.Instance.ToUnlockBoost(GlobalData.GetCurrentLevel());

		if (et.IsSpecific()) {
			MogSingletonSafe<CharactersUI>.Instance.Show(et);

			t1.Set(TextStrings.Get(Localization.rowIds.ID_HOW_TO_PLAY_DRAGON_1));
			t2.Set(TextStrings.Get(Localization.rowIds.ID_HOW_TO_PLAY_DRAGON_2));
			heading.Set(et.GetName());
		} else if (a.IsWalkAnimal()) {
			MogSingletonSafe<CharactersUI>.Instance.Show(a);

            t1.Set(TextStrings.Get(Localization.rowIds.ID_HOW_TO_PLAY_ANIMAL_1));
			t2.Set(TextStrings.Get(Localization.rowIds.ID_HOW_TO_PLAY_ANIMAL_2));
			heading.Set(a.GetName());
		} else if (a.IsFlyBird()) {
			MogSingletonSafe<CharactersUI>.Instance.Show(a);

			t1.Set(TextStrings.Get(Localization.rowIds.ID_HOW_TO_PLAY_ANIMAL_BIRD_1));
			t2.Set(TextStrings.Get(Localization.rowIds.ID_HOW_TO_PLAY_ANIMAL_BIRD_2));
			heading.Set(a.GetName());
		} else if (rbt.IsFlyBird()) {
			MogSingletonSafe<CharactersUI>.Instance.Show(rbt);

			t1.Set(TextStrings.Get(Localization.rowIds.ID_HOW_TO_PLAY_BABY_BIRDS_FLY_1));
			t2.Set(TextStrings.Get(Localization.rowIds.ID_HOW_TO_PLAY_BABY_BIRDS_FLY_2));
			heading.Set(rbt.GetName());
		} else if (bt.IsSpecific()) {
			// Only the boost branch uses blinker, so this is the one place that needs a non-null
			// blinker.
			blinker.images = new Sprite[] { MogSingletonSafe<SpriteLoader>.Instance.GetBoostIconSprite(bt) };
			t1.Set (bt.GetDescription());
			t2.Set(String.Empty);
			heading.Set(bt.GetName());
		} else {		
			// Picked again on each enable, so the fallback bird can change between showings.
			RescueBirdTheme themeByLevel = MogRandom.pickRandom (RescueBirdTheme.FlyAway_Bird_Pink, RescueBirdTheme.FlyAway_Bird_Green, RescueBirdTheme.FlyAway_Bird_Purple);

			MogSingletonSafe<CharactersUI>.Instance.Show(themeByLevel);

			t1.Set(TextStrings.Get(Localization.rowIds.ID_HOW_TO_PLAY_HELP_1));
			t2.Set(TextStrings.Get(Localization.rowIds.ID_HOW_TO_PLAY_HELP_2));
			heading.Set(themeByLevel.GetName());
		}
	}
}
