/*
 * Picks random gifts and grants them as gems or boosts. Gift and boost types map by number, so
 * BOMB (1) becomes Bomb (1) and so on through AIM_LINE; GEMS at 0 goes to gems instead of to
 * BoostType.None.
 */
using System;
using System.Collections.Generic;
using Mog;
using UnityEngine;

public class GiftManager : MogSingleton<GiftManager> {
	public enum GiftType { GEMS, BOMB, FIREBALL, EXTRA_MOVES, AIM_LINE }

	public class GiftReward {
		public GiftType type;
		public int quantity;
		public ReasonLabel reason;

		public GiftReward(GiftType type, int quantity, ReasonLabel reason) {
			this.type = type;
			this.quantity = quantity;
			this.reason = reason;
		}
	}

	/// <summary>
	/// Bomb and Fireball are always candidates, and each flag adds more, five types with both set.
	/// A big quantity gives 3, otherwise 1.
	/// </summary>
	public GiftReward GetRandomGift(bool withGems, bool withPreLevelBoosts, bool bigQuantity) {
		var types = new List<GiftType> { GiftType.BOMB, GiftType.FIREBALL };
		if (withGems) {
			types.Add(GiftType.GEMS);
		}
		if (withPreLevelBoosts) {
			types.AddRange(new[] { GiftType.EXTRA_MOVES, GiftType.AIM_LINE });
		}
		return new GiftReward(MogRandom.pickRandom(types), bigQuantity ? 3 : 1, ReasonLabel.BonusLevelBuy);
	}

	public void GiveGift(GiftReward reward, Vector3 from, Action onComplete) {
		if (reward.type == GiftType.GEMS) {
			MogSingleton<ItemManager>.Instance.AddGems(reward.quantity);
		} else {
			MogSingleton<BoostManager>.Instance.AddBoost((BoostType)reward.type, reward.quantity);
		}
		// onComplete may be null; when given it runs at once, after the grant.
		if (onComplete != null) {
			onComplete();
		}
	}

	public Sprite GetGiftIcon(GiftType type) {
		return MogSingletonSafe<SpriteLoader>.Instance.giftIcons[(int)type];
	}
}
