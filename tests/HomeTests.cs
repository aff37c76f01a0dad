using System;
using System.Collections.Generic;
using Google2u;
using Mog;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest {
	[Fact]
	public void MusicCrossfadesBetweenSourcesAndFollowsTheSetting() {
		StartHome();
		BgMusicManager music = MogSingletonSafe<BgMusicManager>.Instance;
		music.PlayMenuClip();
		Host.Wait(0.6f);
		Assert.False(music.s1.isPlaying);
		Host.Wait(0.1f);
		Assert.Equal("MenuMusic", music.s1.clip.name);
		Assert.True(music.s1.isPlaying);
		Host.Wait(2);
		music.PlayMenuClip();
		Host.Wait(1);
		Assert.Equal(0.5f, music.s1.volume);

		music.PlayMapClip();
		music.PlayChristmasClip();
		Host.Wait(3);
		Assert.Null(music.s2.clip);
		Assert.Equal("Xmas", music.s1.clip.name);
		Assert.Equal(0.75f, music.s1.volume);
		music.PlayGameClip(null);
		Assert.Contains("null game clip", log.ToString());

		MogSingleton<MogSetting>.Instance.userSetting.musicOn = false;
		music.PlayWinClip();
		Assert.StartsWith("Win", music.s1.clip.name);
		music.Mute();
		Assert.False(music.s1.isPlaying || music.s2.isPlaying);
		music.MusicSettingChanged(true);
		Assert.True(music.s1.isPlaying);
		music.Mute();
		MogSingleton<MogSetting>.Instance.userSetting.musicOn = true;
		music.UnMute();
		Assert.True(music.s1.isPlaying);
	}

	[Fact]
	public void NotificationToggleFlipsTheSettingAndShowsItWhenEnabledAgain() {
		StartHome();
		Click("NotificationToggle");
		Assert.False(MogSingleton<MogSetting>.Instance.userSetting.bonusLevelNotificationOn);
		GameObject toggle = Find("NotificationToggle");
		toggle.SetActive(false);
		toggle.SetActive(true);
		Assert.Equal("NotifyOff", Get<Image>("NotificationToggle").sprite.name);
	}

	[Fact]
	public void BoostButtonsFollowUnlockLevelCountsAndSelection() {
		StartHome();
		Assert.NotNull(Find("ExtraMovesButton/Lock") ?? Find("ExtraMovesButton/UnlockInfo"));
		Assert.False(Get<Image>("ExtraMovesButton").enabled);
		Assert.Equal("Locked", Get<Image>("ExtraMovesFrame").material.name);
		Assert.Null(Find("ExtraMovesButton/Counter") ?? Find("ExtraMovesButton/Selected"));
		Click("ExtraMovesButton");
		Assert.Equal(TextStrings.Get(Localization.rowIds.ID_PLAY_MORE), MogSingletonSafe<MogToast>.Instance.message);
		Host.Wait(2);
		Click("ExtraMovesButton");
		Assert.False(MogSingletonSafe<MogToast>.Instance.IsVisible);

		PlayerPrefs.SetInt("GlobalData.CurrentLevel", 6);
		MogSingleton<BoostManager>.Instance.AddBoost(BoostType.ExtraMoves, 2);
		Assert.Null(Find("ExtraMovesButton/Lock"));
		Assert.Equal("Unlocked", Get<Image>("ExtraMovesFrame").material.name);
		Assert.Equal("2", Text("Counter/Count"));
		Host.Wait(0.5f);
		Click("ExtraMovesButton");
		Assert.True(MogSingleton<BoostManager>.Instance.IsPreLevelBoostActivated(BoostType.ExtraMoves));
		Assert.NotNull(Find("ExtraMovesButton/Selected"));
		Assert.True(Get<Image>("ExtraMovesButton/GreenBG").enabled);
		Assert.Null(Find("ExtraMovesButton/Counter"));

		SceneManager.LoadScene(Scenes.GAME);
		Assert.NotNull(Find("Counter/Infinite"));
		Assert.NotNull(Find("FireballButton/Lock"));
		MogSingleton<BoostManager>.Instance.AddBoost(BoostType.Bomb, 1);
		MogSingletonScene<GameplayController>.Instance.gameEnded = true;
		Click("BombButton");
		Assert.Equal(1, MogSingleton<BoostManager>.Instance.GetBoostCount(BoostType.Bomb));
		MogSingletonScene<GameplayController>.Instance.gameEnded = false;
		Host.Wait(0.5f);
		Click("BombButton");
		Assert.Equal(0, MogSingleton<BoostManager>.Instance.GetBoostCount(BoostType.Bomb));
		Host.Wait(0.5f);
		BonusLevelManager.IsBonusLevelActive = true;
		MogSingleton<BoostManager>.Instance.AddBoost(BoostType.Bomb, 1);
		Assert.NotNull(Find("BombButton/Lock"));
		Click("BombButton");
		Assert.Equal(1, MogSingleton<BoostManager>.Instance.GetBoostCount(BoostType.Bomb));
	}

	[Fact]
	public void BirdHelpShowsWhatUnlocksAtTheLevel() {
		StartHome();
		var cases = new[] {
			(15, "Dragon", "Dragon", Localization.rowIds.ID_HOW_TO_PLAY_DRAGON_1),
			(8, "Fox", "Fox", Localization.rowIds.ID_HOW_TO_PLAY_ANIMAL_1),
			(12, "Owl", "Owl", Localization.rowIds.ID_HOW_TO_PLAY_ANIMAL_BIRD_1),
			(11, "FlyAway Bird Green", "FlyAway_Bird_Green", Localization.rowIds.ID_HOW_TO_PLAY_BABY_BIRDS_FLY_1)
		};
		foreach (var (level, heading, character, text) in cases) {
			PlayerPrefs.SetInt("GlobalData.CurrentLevel", level);
			SceneManager.LoadScene(Scenes.HOME);
			Assert.Equal(heading, Text("Heading"));
			Assert.Equal(TextStrings.Get(text), Text("T1"));
			Assert.NotNull(Find("CharactersUI/" + character));
		}

		PlayerPrefs.SetInt("GlobalData.CurrentLevel", 4);
		SceneManager.LoadScene(Scenes.HOME);
		Host.Frame(0.05f);
		Assert.Equal("AimLine", Get<Image>("Blinker").sprite.name);
		Assert.Equal(BoostType.AimLine.GetDescription(), Text("T1"));
		Assert.Equal("", Text("T2"));

		PlayerPrefs.SetInt("GlobalData.CurrentLevel", 5);
		SceneManager.LoadScene(Scenes.HOME);
		Assert.StartsWith("FlyAway Bird", Text("Heading"));
		Assert.Equal(TextStrings.Get(Localization.rowIds.ID_HOW_TO_PLAY_HELP_1), Text("T1"));
	}

	[Fact]
	public void BonusFillCountsDownThenActivatesItsObjects() {
		TimelyEventsManager.BonusEventInfo[1] = new TimelyEventsManager.EventInfo { nextTime = DateTime.UtcNow.AddMinutes(30), refreshDelayInSeconds = 1 };
		GameObject go = new GameObject("Fill");
		go.SetActive(false);
		BonusFillUI fill = go.AddComponent<BonusFillUI>();
		fill.bonusEvent = TimelyEventsManager.BonusEvents.FreeGift;
		fill.image = go.AddComponent<Image>();
		fill.text = go.AddComponent<Text>();
		GameObject gift = new GameObject("Gift");
		fill.animatedObjToActivate = new List<GameObject> { gift, new GameObject("Gone") };
		go.SetActive(true);
		Host.Frame(0.05f);
		Assert.Equal(0.5f, fill.image.fillAmount, 2);
		Assert.Equal("29:59", fill.text.text);
		Assert.False(gift.activeSelf);

		UnityEngine.Object.Destroy(fill.animatedObjToActivate[1]);
		Host.Frame(0.05f);
		Assert.Single(fill.animatedObjToActivate);
		Host.Frame(0.05f);
		TimelyEventsManager.BonusEventInfo[1].nextTime = DateTime.UtcNow;
		Host.Frame(0.05f);
		Assert.True(gift.activeSelf);

		BonusFillUI none = new GameObject("None").AddComponent<BonusFillUI>();
		Assert.False(none.enabled);
		Assert.Contains("None Only one event should be set.", log.ToString());
	}
}
