/*
 * Holds icon sprites; GetBoostIconSprite indexes boostIcons by the boost's number, so the array
 * follows BoostType order, None first.
 */
using System;
using Mog;
using UnityEngine;

public class SpriteLoader : MogSingletonSafe<SpriteLoader> {
	[Serializable]
	public class Others {
		public Sprite bonusLevelTimer;
	}

	public Sprite[] boostIcons;
	public Sprite[] giftIcons;
	public Others others;

	public Sprite GetBoostIconSprite(BoostType boost) {
		return boostIcons[(int)boost];
	}
}
