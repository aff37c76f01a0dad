/*
 * Loads bonus-level settings from a CSV text asset in Resources and parses them into a dictionary
 * keyed by level number. The first line may carry "version N", and the next may be a header
 * starting with "Level". Every remaining non-empty line is read as seven integer columns. A row
 * that fails to parse is logged and skipped, so one bad line does not stop the rest from loading.
 */
using System;
using System.Collections.Generic;
using Mog;
using UnityEngine;

public class BonusLevelConfigFileData
{
    public int Version;
    public Dictionary<int, GlobalData.BonusLevelConfigData> Data;

    public BonusLevelConfigFileData()
    {
        Version = 0;
        Data = new Dictionary<int, GlobalData.BonusLevelConfigData>();
    }
}

public class BonusLevelConfigDownloader
{
    public const string CONFIG_FILE_NAME = "BonusLevelsConfig";
    private const string RESOURCE_FOLDER_PATH = "MapData/";
    public const string CONFIG_FILE_EXTENSION = ".csv";
    public const string RESOURCE_PATH = RESOURCE_FOLDER_PATH + CONFIG_FILE_NAME;
    private const int EXPECTED_LENGTH = 7;

    private const int COL_LEVEL = 0;
    private const int COL_MIN_COIN_BUBBLE = 1;
    private const int COL_MAX_COIN_BUBBLE = 2;
    private const int COL_MIN_BOOST_BUBBLE = 3;
    private const int COL_MAX_BOOST_BUBBLE = 4;
    private const int COL_TIME_BUBBLES = 5;
    private const int COL_DURATION = 6;

    public static Dictionary<int, GlobalData.BonusLevelConfigData> GetRawData()
    {
        return GetRawDataLocal().Data;
    }

    private static BonusLevelConfigFileData GetRawDataLocal()
    {
        // Resources paths carry no file extension, which is why RESOURCE_PATH leaves off
        // CONFIG_FILE_EXTENSION.
        var textAsset = (TextAsset)Resources.Load(RESOURCE_PATH, typeof(TextAsset));
       
        return ParseLevelConfig(textAsset.ToString());
    }

    private static BonusLevelConfigFileData ParseLevelConfig(string input)
    {
        var bonusLevelConfigData = new BonusLevelConfigFileData();
        // Splitting on both '\r' and '\n' and dropping empty entries handles CRLF endings and
        // blank lines alike.
        var lines = input.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        var start = 0;
        if (lines.Length > 0 && lines[0].StartsWith("version", StringComparison.OrdinalIgnoreCase))
        {
            start++;
            // "version,3" or "version 3" both split into ["version", "3"], giving Version 3. A
            // missing or non-numeric value leaves Version at 0.
            var items = lines[0].Split(new[] { '\t', ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (items.Length < 2)
            {
                MogLog.Error("Invalid Version: " + lines[0]);
            }
            else
            {
                try
                {
                    bonusLevelConfigData.Version = int.Parse(items[1]);
                }
                catch (Exception ex)
                {
                    MogLog.Error("Invalid Version: " + lines[0] + ":" + ex.Message);
                }
            }
        }
        else
        {
            MogLog.Error("No Version found in level csv");
        }

        if (lines.Length > 1 && lines[1].StartsWith("Level", StringComparison.OrdinalIgnoreCase))
        {
            start++;
        }

        var count = lines.Length - start;
        for (int i = 0; i < count; i++)
        {
            var line = lines[i + start];
            // Empty entries are kept here. A doubled separator therefore yields an empty field
            // that makes int.Parse throw, and a row with fewer than seven fields throws on
            // indexing; both are caught below.
            var split = line.Split(new[] { '\t', ',', ' ' });
            try
            {
                var level = int.Parse(split[COL_LEVEL]);
                var minCoin = int.Parse(split[COL_MIN_COIN_BUBBLE]);
                var maxCoin = int.Parse(split[COL_MAX_COIN_BUBBLE]);
                var minBoost = int.Parse(split[COL_MIN_BOOST_BUBBLE]);
                var maxBoost = int.Parse(split[COL_MAX_BOOST_BUBBLE]);
                var timeBubbles = int.Parse(split[COL_TIME_BUBBLES]);
                var duration = int.Parse(split[COL_DURATION]);

                // Constructor order differs from column order: duration comes second. Example:
                // "12,3,6,1,2,4,90" gives level 12, duration 90, coins 3–6, boosts 1–2 and 4 time
                // bubbles. A repeated level overwrites the earlier row.
                bonusLevelConfigData.Data[level] =
                        new GlobalData.BonusLevelConfigData(level, duration, minCoin, maxCoin, minBoost, maxBoost, timeBubbles);
            }
            catch (Exception ex)
            {
                Debug.LogError("Invalid level config row: " + split.ToMogString() + " : " + ex.Message);
            }
        }
             
        return bonusLevelConfigData;
    }
}
