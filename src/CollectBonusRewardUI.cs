/*
 * Shows a reward panel for a list of gift rewards and lets the player collect it. A gem reward
 * fills the coin group, and any other type fills the booster group. Entries with a quantity of
 * zero are skipped, so their group is left as it was. The collect button passes both groups' world
 * positions to BonusUIController.
 */
using System.Collections.Generic;
using Mog;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CollectBonusRewardUI : MonoBehaviour
{
    [SerializeField] private GameObject coinGroup;
    [SerializeField] private GameObject boosterGroup;
    [SerializeField] private Image boosterImg;
    [SerializeField] private TextMeshProUGUI coinCountTxt;
    [SerializeField] private TextMeshProUGUI boosterCountTxt;
    [SerializeField] private UnicodeManualText timerText;

    public void Show(List<GiftManager.GiftReward> rewards)
    {
        for (int i = 0; i < rewards.Count; i++)
        {
            if (rewards[i].quantity == 0)
                continue;

            if (rewards[i].type == GiftManager.GiftType.GEMS)
            {
                coinCountTxt.text = rewards[i].quantity.ToString();
                coinGroup.SetActive(true);
            }
            else
            {
                // The icon comes from BonusLevelManager's selected booster, not from the reward
                // entry, so when there are several non-gem rewards the last one's quantity is
                // shown.
                boosterImg.sprite = MogSingleton<GiftManager>.Instance.GetGiftIcon(MogSingleton<BonusLevelManager>.Instance.SelectedBoosterGift);
                boosterCountTxt.text = rewards[i].quantity.ToString();
                boosterGroup.SetActive(true);
            }
        }

        gameObject.SetActive(true);
    }

    public void BtnCollectReward()
    {
        MogSingletonScene<BonusUIController>.Instance.GiveBonusLevelReward(coinGroup.transform.position, boosterGroup.transform.position);
    }
}
