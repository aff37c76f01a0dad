/*
 * Tracks the bonus level's cooldown and the rewards earned during a run, persisting both in
 * ObscuredPrefs. nextHit is the Time.time at which the level becomes available. It is saved as
 * remaining seconds and rebuilt on load, clamped to the configured wait. During a run,
 * StartBonusLevel picks a booster type and zeroes the counters, and AddCoin/AddBoster count
 * pickups. EndBonusLevel then turns the counts into pending gift rewards, which stay under
 * PP_KEY_PENDING_GIFTS until ClearAward deletes them. IsBonusLevelActive is static and shared by
 * all callers.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Mog;
using UnityEngine;

public class BonusLevelManager : MogSingleton <BonusLevelManager> {
	const string PP_KEY_PENDING_GIFTS = "BonusLevelManager.PendingGifts";

	public static bool IsBonusLevelActive = false;
    private int coinCount;
    private int boosterCount;
    private List<GiftManager.GiftReward> bonusLevelRewards;
    private const string PLAY_TIME_REMAINING_KEY = "BonusLevelManager.PlayTimeRemaining";

    private float nextHit;

    public void Initialize()
    {
        LoadRewards();
        LoadRemainingTime();
    }

    protected override void Save()
    {
        base.Save();
        // Skipped while rewards are pending. With zero counts SaveRewards would call ClearAward
        // and delete them.
        if (!IsRewardAvaialable())
        {
            SaveRewards();
        }
        SaveRemainingTime();
    }

    protected override void RefreshPause()
    {
        base.RefreshPause();
        // Reloads rewards and remaining time from prefs whenever the pause state refreshes.
        Initialize();
    }

	public void PaidBounsLevel() {
		// A paid start costs 300 gems and keeps the running cooldown, since BonusLevelStarted is
		// told not to reset it.
		if (MogSingleton <ItemManager>.Instance.TrySpendGems (300, ReasonLabel.BonusLevelBuy)) {
			BonusLevelStarted (false);
        } else {
			MogSingletonSafe <PopupCanvas>.Instance.Show(PopupCanvas.PopupType.DIAMOND_SHOP);
        }
    }

    public void BonusLevelStarted(bool resetTimer = true)
    {
        if (resetTimer)
        {
            ResetEventTime();
        }
        IsBonusLevelActive = true;
        MogSingletonSafe<MogLoading>.Instance.ShowLevelLoadingEffect(5);
        // Starting a run drops any rewards still unclaimed from the previous one.
        ClearAward();
    }

    public string GetElapsedMinutesString()
    {
        // The cast happens before the integer division. With a 1800 s wait and 600 s left,
        // (int)1200 / 60 gives "20".
        return ((int)(AppConfig.GetBonusLevelTime() - GetRemainingSeconds())/60).ToString();
    }

    public GiftManager.GiftType SelectedBoosterGift { get; private set; }

    private void LoadRewards()
    {
        bonusLevelRewards = MogJsonConvert.DeserializeObscuredPrefs<List<GiftManager.GiftReward>>(PP_KEY_PENDING_GIFTS);
    }

    private void SaveRewards()
    {
        if(coinCount == 0 && boosterCount == 0)
        {
            ClearAward();
            return;
        }

        bonusLevelRewards = new List<GiftManager.GiftReward>();
        if(coinCount != 0)
        {
            // Collected coins are granted as the GEMS gift type.
            bonusLevelRewards.Add(new GiftManager.GiftReward(GiftManager.GiftType.GEMS, coinCount, ReasonLabel.BonusLevelBuy));
        }

        if(boosterCount != 0)
        {
            bonusLevelRewards.Add(new GiftManager.GiftReward(SelectedBoosterGift, boosterCount, ReasonLabel.BonusLevelBuy));
        }
        MogLog.Info("BonusLevelManager: Saving bonus level rewards: " + bonusLevelRewards.ToMogString());
        ObscuredPrefs.SetString(PP_KEY_PENDING_GIFTS, bonusLevelRewards.Serialize());
        // Zeroed after saving, so a later save does not write the same rewards twice.
        coinCount = 0;
        boosterCount = 0;
    }

    public void StartBonusLevel()
    {
        GlobalData.SetCurrentBonusLevel();
        SelectedBoosterGift = MogSingleton <GiftManager>.Instance.GetRandomGift(false, false, false).type;
        Debug.Log (SelectedBoosterGift);
        coinCount = 0;
        boosterCount = 0;
    }

    public void EndBonusLevel(int coin, int boost)
    {
        coinCount = coin;
        boosterCount = boost;
        IsBonusLevelActive = false;
        SaveRewards();
    }

    public void AddCoin(int number = 1)
    {
        coinCount += number;
    }

    public void AddBoster(int number = 1)
    {
        boosterCount += number;
    }

    public void ClearAward()
    {
        bonusLevelRewards = null;
        ObscuredPrefs.DeleteKey(PP_KEY_PENDING_GIFTS);
    }

    public bool IsRewardAvaialable()
    {
        return bonusLevelRewards != null && bonusLevelRewards.Count > 0;
    }

    public List<GiftManager.GiftReward> GetBonusLevelReward()
    {
        LoadRewards();
        return bonusLevelRewards;
    }

    public float GetRemainingSeconds()
    {
        // Turns negative once the level is available.
        return nextHit - Time.time;
    }

    public string GetRemainingTimeString(string readyText = null)
    {
        int seconds = (int)GetRemainingSeconds();
        // Without readyText, a negative remainder is formatted as a negative TimeSpan.
        if (seconds <= 0 && readyText != null)
        {
            return readyText;
        }
        return new TimeSpan(0, 0, seconds).ToMogString();
    }

    public bool IsAvailable()
    {
        return Time.time > nextHit;
    }

    public void ResetEventTime()
    {
		nextHit = Time.time + AppConfig.GetBonusLevelTime();
    }

    private void LoadRemainingTime()
    {
        // Time.time restarts at each launch, so remaining seconds are stored instead of nextHit,
        // and time spent closed does not count down. A missing key defaults to int.MaxValue, which
        // clamps to a full wait; a stored negative clamps to 0.
        var timeLeft = ObscuredPrefs.GetFloat(PLAY_TIME_REMAINING_KEY, int.MaxValue);
		nextHit = Time.time + Mathf.Clamp(timeLeft, 0f, AppConfig.GetBonusLevelTime());
    }

    private void SaveRemainingTime()
    {
        ObscuredPrefs.SetFloat(PLAY_TIME_REMAINING_KEY, GetRemainingSeconds());
    }
}
