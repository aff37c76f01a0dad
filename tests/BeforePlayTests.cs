using CodeStage.AntiCheat.ObscuredTypes;
using Mog;
using UnityEngine;
using Xunit;

public class BeforePlayTests : GameTest {
	[Fact]
	public void BonusButtonCountsDownAndTheRemainingTimeIsSavedAndReloaded() {
		StartHome();
		Assert.Equal("29:59", Text("BonusButton/Timer"));
		Host.Wait(100);
		Assert.Equal("28:19", Text("BonusButton/Timer"));
		Assert.Equal(1699.95f, Remaining(), 1);

		ObscuredPrefs.SetFloat(REMAINING_KEY, 5);
		Application.focusChanged(true);
		Host.Wait(5.1f);
		Assert.Equal("Ready", Text("BonusButton/Timer"));

		ObscuredPrefs.SetFloat(REMAINING_KEY, 99999);
		Application.focusChanged(true);
		Assert.Equal(1800, Remaining(), 1);
	}

	[Fact]
	public void PreRollShowsTheTimeAndPriceUntilReadyThenPlay() {
		StartHome();
		Host.Wait(120);
		MogSingletonScene<BonusUIController>.Instance.ShowPreRoll();
		Host.Frame(0.05f);
		Assert.Null(Find("PlayButton"));
		Assert.Equal("40", Text("BuyButton/Price"));
		Assert.Equal("2 / 30 Mins", Text("BonusLevelPreroll[Off]/Timer"));
		Assert.Equal(120 / 1800f, Get<ProgressBar_Controller>("TimerBar").CurValue, 2);

		Host.Wait(1700);
		Assert.NotNull(Find("PlayButton"));
		Assert.Null(Find("BuyButton") ?? Find("BonusLevelPreroll[Off]/Timer") ?? Find("TimerBar") ?? Find("NotifyMe"));

		GameObject preRoll = Find("BonusLevelPreroll[Off]");
		preRoll.GetComponent<BonusPreRollUI>().ButtonClosed();
		Host.Wait(0.3f);
		Assert.Null(Find("BonusLevelPreroll[Off]"));
		Get<BonusButton>("BonusButton").ButtonClicked();
		Assert.Same(preRoll, Find("BonusLevelPreroll[Off]"));
	}

	[Fact]
	public void PaidStartNeedsGemsAndKeepsTheTimerFreeStartResetsIt() {
		PlayerPrefs.SetInt("ItemManager.Gems", 299);
		StartHome();
		Host.Wait(100);
		Get<BonusButton>("BonusButton").ButtonClicked();
		Get<BonusPreRollUI>("BonusLevelPreroll[Off]").PaidPlayBonusLevel();
		Assert.NotNull(Find("DiamondShop"));
		Assert.False(BonusLevelManager.IsBonusLevelActive);

		MogSingleton<ItemManager>.Instance.AddGems(2);
		Get<BonusPreRollUI>("BonusLevelPreroll[Off]").PaidPlayBonusLevel();
		Assert.True(BonusLevelManager.IsBonusLevelActive);
		Assert.NotNull(Find("GameCanvas"));
		Assert.Equal(1700, Remaining(), 0);
		Assert.Equal(1, PlayerPrefs.GetInt("ItemManager.Gems"));

		Get<BonusSceneController>("BonusScene").QuitAndGoHome();
		ObscuredPrefs.SetString(PENDING_KEY, "[{\"type\":0,\"quantity\":2}]");
		Get<BonusButton>("BonusButton").ButtonClicked();
		Get<BonusPreRollUI>("BonusLevelPreroll[Off]").PlayBonusLevel();
		Assert.NotNull(Find("GameCanvas"));
		Assert.Equal(1800, Remaining(), 0);
		Assert.Equal("", PlayerPrefs.GetString(PENDING_KEY));
	}
}
