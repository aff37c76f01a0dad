/*
 * Turns ordinary bubbles in a map's BubbleData into reward bubbles for a bonus level. It groups
 * eligible bubble indexes by consecutive row value. It then spreads a shuffled pool of reward
 * codes over three bands of those groups in list order, with a set share of rewards per band.
 * Finally it drops a fixed number of time-reward codes into the later bands. A placed reward is
 * written as item times 100 plus the code, and the bubble leaves its group list so it is not
 * picked again in this call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mog;
using UnityEngine;

public class BubbleBoardRewardDistribution
{
    public BubbleBoardRewardDistribution()
    {
    }

    /// <summary>
    /// Sets the bubble board for the bonus level.
    /// </summary>
    public static void SetBonusLevelBubbleBoard(ref MapData mapData, int minCoinBubbles, int maxCoinBubbles, int minBoostBubbles, int maxBoostBubbles, int timeBubbles)
    {
        List<int> rewardBubbles = new List<int>();
        // Bubbles whose item value modulo 100 falls in 13 to 20 never become candidates.
        List<int> exclusions = new List<int> { 13, 14, 15, 16, 17, 18, 19, 20 };

        // Random.Range with ints excludes its upper bound, so min 3 and max 6 yields 3, 4 or 5
        // copies of code 11, and equal bounds yield exactly min.
        rewardBubbles.AddRange(Enumerable.Repeat(11, UnityEngine.Random.Range(minCoinBubbles, maxCoinBubbles)));
        rewardBubbles.AddRange(Enumerable.Repeat(12, UnityEngine.Random.Range(minBoostBubbles, maxBoostBubbles)));
        rewardBubbles.Shuffle();

        List<List<int>> bubbleboardRows = new List<List<int>>();

        int bubbleboardRowIndex = -1;
        int previousRowNumber = -1;
        // A new group starts whenever the row value differs from the previous entry's, so entries
        // of one row share a group only when contiguous. Excluded bubbles still open a group,
        // which can leave it empty.
        for (int i = 0; i < mapData.BubbleData.Count; i++)
        {
            int bbRowValue = mapData.BubbleData[i][1];
            int itemValue = mapData.BubbleData[i][2] % 100;
            if (bbRowValue != previousRowNumber)
            {
                bubbleboardRows.Add(new List<int>());
                previousRowNumber = bbRowValue;
                bubbleboardRowIndex += 1;
            }

            if (!exclusions.Contains(itemValue))
            {
                bubbleboardRows[bubbleboardRowIndex].Add(i);
            }
        }

        // Bands 0 to 2 span 60%, 30% and 10% of the groups and receive 25%, 50% and 25% of the
        // rewards. The last band takes whatever count remains after integer truncation.
        float[] rewardPercentPerSection = { 0.25f, 0.5f, 0.25f };
        float[] rowPercentPerSection = { 0.6f, 0.3f, 0.1f };
        int[] distributionSections = new int[rowPercentPerSection.Length];

        int rowIndex = 0;
        int rowLimit = 0;

        int rewardIndex = 0;
        int rewardLimit = 0;

        int totalRewardCount = rewardBubbles.Count;
        int totalDistributedReward = 0;

        for (int section = 0; section < distributionSections.Length; section++)
        {
            rowIndex = rowLimit;
            // Example with 20 groups and 10 rewards: band 0 covers groups 0-11 with rewards 0-1,
            // band 1 covers 12-17 with rewards 2-6, and band 2 covers 18-19 with rewards 7-9.
            rowLimit = (int)(bubbleboardRows.Count * rowPercentPerSection[section]) + rowIndex;

            rewardIndex = rewardLimit;
            rewardLimit = section == distributionSections.Length - 1 ? totalRewardCount : (int)(totalRewardCount * rewardPercentPerSection[section]) + rewardIndex;

            if (rewardLimit == rewardIndex)
                continue;

            // Step between groups so rewards spread evenly. For example, 12 groups for 2 rewards
            // gives 6, placing at groups 0 and 6. When rewards outnumber groups the step floors to
            // 1.
            int skipValue = Math.Max(1, (rowLimit - rowIndex) / (rewardLimit - rewardIndex));

            for (int j = rowIndex; j < rowLimit; j += skipValue)
            {
                if (bubbleboardRows[j] != null && bubbleboardRows[j].Count > 0)
                {
                    PlaceReward(ref mapData, ref rewardBubbles, ref bubbleboardRows, j);
                    ++rewardIndex;
                    ++totalDistributedReward;
                    if (rewardIndex >= rewardLimit)
                        break;
                }
            }

            // Rewards the stepped pass could not place go to random groups in the band that still
            // have candidates. The loop ends once the band's quota is met or no group in it has
            // bubbles left.
            while (rewardIndex < rewardLimit && RowsWithBubbles(bubbleboardRows, rowIndex, rowLimit).Count > 0)
            {
                int rndIndex = UnityEngine.Random.Range(rowIndex, rowLimit);
                if (bubbleboardRows[rndIndex] == null || bubbleboardRows[rndIndex].Count <= 0)
                    continue;

                PlaceReward(ref mapData, ref rewardBubbles, ref bubbleboardRows, rndIndex);
                ++totalDistributedReward;
                ++rewardIndex;
            }
        }

        // The first time reward reuses the range left by the last band; each later one uses the
        // middle band, groups 12-17 in the 20-group example. A time reward is skipped when its
        // range has no candidate left.
        for (int i = 0; i < timeBubbles; i++)
        {
            List<int> openRows = RowsWithBubbles(bubbleboardRows, rowIndex, rowLimit);
            if (openRows.Count > 0)
                PlaceReward(ref mapData, ref rewardBubbles, ref bubbleboardRows, MogRandom.pickRandom(openRows), 13); //13 = Time Booster
            rowIndex = (int)(bubbleboardRows.Count * rowPercentPerSection[0]);
            rowLimit = (int)(bubbleboardRows.Count * rowPercentPerSection[1]) + rowIndex;
        }

        Debug.Log("Total reward placed: " + totalDistributedReward);
    }

    private static List<int> RowsWithBubbles(List<List<int>> bubbleboardRows, int rowIndex, int rowLimit)
    {
        // Returns the group indexes in the range that exist and still hold candidates, checking at
        // least rowIndex even when the range is empty.
        return Enumerable.Range(rowIndex, Math.Max(1, rowLimit - rowIndex)).Where(row => row < bubbleboardRows.Count && bubbleboardRows[row].Count > 0).ToList();
    }

    private static void PlaceReward(ref MapData mapData, ref List<int> rewardBubbles, ref List<List<int>> bubbleboardRows, int rowIndex, int reward = -1)
    {
        // Removing the chosen index keeps a bubble from being rewarded twice.
        int rndbubble = MogRandom.pickRandom(bubbleboardRows[rowIndex]);
        bubbleboardRows[rowIndex].Remove(rndbubble);

        // Without an explicit code, one is drawn at random from the pool and removed, so the pool
        // shrinks by one per placement.
        if (reward == -1)
        {
            reward = MogRandom.pickRandom(rewardBubbles);
            rewardBubbles.Remove(reward);
        }

        int bubbleItem = mapData.BubbleData[rndbubble][2];
        // Example: item value 7 with reward 11 becomes 711, and the original item remains as the
        // value divided by 100.
        mapData.BubbleData[rndbubble][2] = (bubbleItem * 100) + reward;
    }
}
