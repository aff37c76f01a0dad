using System;
using System.Linq;
using System.Threading.Tasks;
using CodeStage.AntiCheat.ObscuredTypes;
using Mog;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest {
	[Fact]
	public void BoardGetsTheConfiguredRewardsOnBubblesThatAreNotExcluded() {
		var board = new MapData();
		for (int row = 0; row < 12; row++) {
			for (int column = 0; column < 8; column++) {
				board.BubbleData.Add(new[] { column, row, column == 0 ? 13 + row % 8 : 1 + column });
			}
		}
		BubbleBoardRewardDistribution.SetBonusLevelBubbleBoard(ref board, 6, 9, 2, 4, 2);

		var rewards = board.BubbleData.Where(b => b[2] > 100).ToList();
		Assert.InRange(rewards.Count(b => b[2] % 100 == 11), 6, 8);
		Assert.InRange(rewards.Count(b => b[2] % 100 == 12), 2, 3);
		Assert.Equal(2, rewards.Count(b => b[2] % 100 == 13));
		Assert.All(rewards, b => Assert.Equal(1 + b[0], b[2] / 100));
	}

	[Fact]
	public async Task BoardIsBuiltWithFewRewardsOrFewFreeBubbles() {
		var board = new MapData();
		var narrow = new MapData();
		for (int row = 0; row < 12; row++) {
			for (int column = 0; column < 8; column++) {
				board.BubbleData.Add(new[] { column, row, 1 + column });
				narrow.BubbleData.Add(new[] { column, row, column == 0 ? 1 : 13 });
			}
		}
		BubbleBoardRewardDistribution.SetBonusLevelBubbleBoard(ref board, 2, 3, 1, 2, 2);
		Assert.Equal(new[] { 11, 11, 12, 13, 13 }, board.BubbleData.Where(b => b[2] > 100).Select(b => b[2] % 100).OrderBy(i => i));

		await Task.Run(() => BubbleBoardRewardDistribution.SetBonusLevelBubbleBoard(ref narrow, 6, 7, 2, 3, 2)).WaitAsync(TimeSpan.FromSeconds(5));
		Assert.All(narrow.BubbleData.Where(b => b[2] > 100), b => Assert.Equal(0, b[0]));
	}

	[Fact]
	public void BonusLevelPlaysThroughBurstsToSavedRewardsAndHome() {
		StartHome();
		MogSingleton<BonusLevelManager>.Instance.BonusLevelStarted();
		Host.Frame(0.05f);
		GameplayController gameplay = MogSingletonScene<GameplayController>.Instance;
		GiftManager.GiftType gift = MogSingleton<BonusLevelManager>.Instance.SelectedBoosterGift;
		Assert.Equal(gift.ToString(), Get<Image>("SelectedBooster").sprite.name);
		Assert.Null(Find("/TopPanel") ?? Find("BottomPanel") ?? Find("GameCanvas/BoostButtons"));
		Assert.False(Get<MeshRenderer>("MovesLeft").enabled);
		Assert.NotNull(Find("InfiniteMoves"));
		Assert.Equal(0.16f, gameplay.flyingSpeed);
		Assert.Equal(2, Scenes.board.BubbleData.Count(b => b[2] % 100 == 13));

		BonusGameplayController bonus = MogSingletonScene<BonusGameplayController>.Instance;
		foreach (int id in new[] { 11, 11, 12, 13 }) {
			bonus.OnRewardBubbleBurst(id, Vector3.zero);
		}
		Host.Wait(1.5f);
		Assert.Equal("0", Get<TextMeshProUGUI>("CoinsText").text);
		Host.Wait(0.5f);
		Assert.Equal("2", Get<TextMeshProUGUI>("CoinsText").text);
		Assert.Equal("1", Get<TextMeshProUGUI>("BoostsText").text);
		Assert.Equal("00:00", Get<TextMeshProUGUI>("TimeText").text);

		Host.Wait(18);
		Assert.False(bonus.IsTensionTime());
		Assert.Equal(12 / 30f, Get<ProgressBar_Controller>("TimerBar").CurValue, 2);
		Host.Wait(2);
		Assert.True(bonus.IsTensionTime());
		Host.Wait(10.2f);
		Assert.True(gameplay.gameEnded);
		Assert.False(gameplay.IsGameTouchActive);
		Assert.Null(Find("FlyingBubbles") ?? Find("ShootArrow") ?? Find("BirdsNormal"));
		Assert.NotNull(Find("WinText") ?? Find("BirdsWin"));
		Assert.Equal("[{\"type\":0,\"quantity\":2,\"reason\":0},{\"type\":" + (int)gift + ",\"quantity\":1,\"reason\":0}]", ObscuredPrefs.GetString(PENDING_KEY));

		Host.Wait(2.3f);
		Assert.Contains(Get<MogAudioSource>("Source1").clip.name, new[] { "Win1", "Win2" });
		Assert.NotNull(Find("Victory1") ?? Find("Victory2"));
		Host.Wait(3);
		Assert.NotNull(Find("HomeCanvas"));
		Assert.Equal("2", Get<TextMeshProUGUI>("CoinCount").text);
		Application.focusChanged(false);
		Assert.StartsWith("[{\"type\":0,\"quantity\":2", ObscuredPrefs.GetString(PENDING_KEY));
	}

	[Fact]
	public void LevelWithNothingCollectedSavesNothingAndADurationOfZeroPlaysAMinute() {
		UseConfig("version,1\nLevel\n1,4,5,4,5,1,0\n");
		StartHome();
		MogSingleton<BonusLevelManager>.Instance.BonusLevelStarted();
		Host.Wait(59.9f);
		Assert.False(MogSingletonScene<GameplayController>.Instance.gameEnded);
		Host.Wait(8);
		Assert.NotNull(Find("HomeCanvas"));
		Assert.Null(Find("BonusCollectUI[Off]"));
		Assert.Equal("", ObscuredPrefs.GetString(PENDING_KEY));
	}

	[Fact]
	public void CollectGivesBothRewardsAndClosesThePopup() {
		ObscuredPrefs.SetString(PENDING_KEY, "[{\"type\":0,\"quantity\":2},{\"type\":2,\"quantity\":3}]");
		MogSingleton<BonusLevelManager>.Instance.StartBonusLevel();
		GiftManager.GiftType gift = MogSingleton<BonusLevelManager>.Instance.SelectedBoosterGift;
		StartHome();
		Assert.True(MogSingletonScene<BonusUIController>.Instance.IsAnyRewardAvailable());
		Assert.Equal("2", Get<TextMeshProUGUI>("CoinCount").text);
		Assert.Equal("3", Get<TextMeshProUGUI>("BoosterCount").text);
		Assert.Equal(gift.ToString(), Get<Image>("BoosterIcon").sprite.name);

		Get<CollectBonusRewardUI>("BonusCollectUI[Off]").BtnCollectReward();
		Host.Wait(0.3f);
		Assert.Null(Find("BonusCollectUI[Off]"));
		Assert.Equal("", ObscuredPrefs.GetString(PENDING_KEY));
		Assert.Equal(3, MogSingleton<BoostManager>.Instance.GetBoostCount(BoostType.Fireball));
		Assert.True(MogSingleton<ItemManager>.Instance.TrySpendGems(2, ReasonLabel.BonusLevelBuy));
		Assert.False(MogSingleton<ItemManager>.Instance.TrySpendGems(1, ReasonLabel.BonusLevelBuy));
	}
}
