/*
 * Runs bonus-level play: at start it sets up the bonus board and top bar, and each frame it ends
 * the level once the bonus timer runs out; on a normal level both do nothing.
 */
using Mog;
using UnityEngine;

public class GameplayController : MogSingletonScene<GameplayController> {
	[HideInInspector] public float flyingSpeed;
	[HideInInspector] public float shootGap;
	[HideInInspector] public float loadingBubbleTime;
	[HideInInspector] public float loadingBubbleSwapTime;
	[HideInInspector] public bool gameEnded;
	[HideInInspector] public bool IsGameTouchActive = true;
	[HideInInspector] public bool _usingArrow;

	public Transform _shootArrow;
	public Canon canon;

	[SerializeField] private MapData mapData;
	[SerializeField] private GameObject flyingBubbles;

	/// <summary>
	/// The bonus gameplay is initialized before the board is filled from the current bonus config,
	/// and the top bar is shown last.
	/// </summary>
	void Start() {
		if (!GlobalData.IsBonusLevel()) {
			return;
		}
		BonusGameplayController bonusGameplay = MogSingletonScene<BonusGameplayController>.Instance;
		bonusGameplay.Initialize();
		GlobalData.BonusLevelConfigData config = GlobalData.GetCurrentBonusConfig();
		// mapData goes by ref, so the distribution may replace the board object itself, not only
		// its contents.
		BubbleBoardRewardDistribution.SetBonusLevelBubbleBoard(ref mapData, config.MinCoin, config.MaxCoin, config.MinBoost, config.MaxBoost, config.TimeBubbles);
		bonusGameplay.ShowTopBar();
	}

	void Update() {
		// Runs every frame until gameEnded is set, so completion is asked for on each frame
		// between the timer running out and the flag being set.
		if (GlobalData.IsBonusLevel() && !gameEnded && MogSingletonScene<BonusGameplayController>.Instance.IsTimeOver()) {
			MogSingletonScene<BonusGameplayController>.Instance.BonusLevelComplete();
		}
	}

	public void HideFlyingBubbles() {
		flyingBubbles.SetActive(false);
	}

	public bool CanLoadBoostBubble() {
		return !gameEnded && IsGameTouchActive;
	}
}
