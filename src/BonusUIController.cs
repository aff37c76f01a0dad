/*
 * Shows bonus-level popups under popupParent and pays out the bonus-level reward. Awake caches
 * whether BonusLevelManager reports a reward. Start then builds the collect popup with the reward
 * list, and GiveBonusLevelReward gives each reward through GiftManager before closing and
 * destroying that popup. The pre-roll popup is built on first use and reused.
 */
using System.Collections.Generic;
using Mog;
using UnityEngine;
using UnityEngine.UI;

public class BonusUIController : MogSingletonScene<BonusUIController>
{
    const string BONUS_PREROLL_RESOURCE = "BonusLevelPreroll[Off]";
    const string BONUS_REWARD_POPUP_RESOURCE = "BonusCollectUI[Off]";

    [SerializeField] private Transform popupParent;

    private GameObject bonusPreRoll;
    private GameObject bonusCollectPopUp;
    /// <summary>
    /// Set once in Awake and cleared only by the popup close callback, so later changes in
    /// BonusLevelManager are not seen here.
    /// </summary>
    private bool isAnyRewardAvailable;

    new protected void Awake()
    {
        base.Awake();
        isAnyRewardAvailable = MogSingleton<BonusLevelManager>.Instance.IsRewardAvaialable();
    }

    void Start()
    {
        ShowCollectReward();
    }

    public void ShowPreRoll()
    {
        if(bonusPreRoll == null)
        {
            // Instantiated only on the first call; later calls reactivate the same object. Passing
            // false to SetParent keeps the prefab's local layout under popupParent.
            bonusPreRoll = Instantiate(Resources.Load(BONUS_PREROLL_RESOURCE)) as GameObject;
            bonusPreRoll.name = BONUS_PREROLL_RESOURCE;
            bonusPreRoll.transform.SetParent(popupParent, false);
            bonusPreRoll.SetActive(false);
        }
        bonusPreRoll.SetActive(true);
    }

    public void ShowCollectReward()
    {
        //check if player has reward avaialble
        if(!isAnyRewardAvailable)
        {
            return;
        }

        // Each call that passes the check creates a new popup, and the field then points to the
        // newest one.
        bonusCollectPopUp = Instantiate(Resources.Load(BONUS_REWARD_POPUP_RESOURCE)) as GameObject;
        bonusCollectPopUp.name = BONUS_REWARD_POPUP_RESOURCE;
        bonusCollectPopUp.transform.SetParent(popupParent, false);
        bonusCollectPopUp.SetActive(false);
        bonusCollectPopUp.GetComponent<CollectBonusRewardUI>().Show(MogSingleton<BonusLevelManager>.Instance.GetBonusLevelReward());
    }

    public bool IsAnyRewardAvailable()
    {
        return isAnyRewardAvailable;
    }

    public void GiveBonusLevelReward(Vector3 coinPosition, Vector3 boosterPosition)
    {
        // The list is read before ClearAward runs.
        List<GiftManager.GiftReward> rewards = MogSingleton<BonusLevelManager>.Instance.GetBonusLevelReward();
        MogSingleton<BonusLevelManager>.Instance.ClearAward();
      
        for (int i = 0; i< rewards.Count; i++)
        {
            // Gems fly toward coinPosition and every other type toward boosterPosition. Each
            // gift's completion callback plays the popup's close tween, and the flag is reset and
            // the popup destroyed only after that tween ends.
            MogSingleton<GiftManager>.Instance.GiveGift(rewards[i], 
                                                        rewards[i].type == GiftManager.GiftType.GEMS ? coinPosition : boosterPosition, 
                                                        () => 
                                                        {
                                                            bonusCollectPopUp.GetComponent<PlaneTweener>().Close(() =>
                                                            {
                                                                isAnyRewardAvailable = false;
                                                                Destroy(bonusCollectPopUp);
                                                                bonusCollectPopUp = null;
                                                            });                                                          
                                                        });
        }        
    }

    public void PaidPlayBonusLevel()
    {        
        MogSingleton<BonusLevelManager>.Instance.PaidBounsLevel();        
    }

    public void PlayBonusLevel()
    {
        MogSingleton<BonusLevelManager>.Instance.BonusLevelStarted(true);        
    }
}
