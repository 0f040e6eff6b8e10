/*
 * Holds the three difficulty presets and the chosen level index. Get builds the Easy, Normal, Hard
 * list once and returns the entry at levelNum. levelNum is read from PlayerPrefs on first use,
 * defaulting to 1, and is written back on every set.
 */
using System.Collections.Generic;
using UnityEngine;

public class Difficulty
{
    public static List<DifficultyLevel> levelsList = null;
    /// <summary>
    /// -1 means not yet read from PlayerPrefs.
    /// </summary>
    private static int _levelNum = -1;

    public static DifficultyLevel Get()
    {
        if (levelsList == null)
        {
            levelsList = new List<DifficultyLevel>();
            levelsList.Add(new Easy());
            levelsList.Add(new Normal());
            levelsList.Add(new Hard());
        }

        // The index follows the list order: 0 Easy, 1 Normal, 2 Hard.
        return levelsList[levelNum];
    }

    public static int levelNum
    {
        get
        {
            if (_levelNum == -1)
            {
                _levelNum = PlayerPrefs.GetInt("diffLvlNum", 1);
            }

            return _levelNum;
        }
        set
        {
            _levelNum = value;
            PlayerPrefs.SetInt("diffLvlNum", _levelNum);
        }
    }

    public class Easy : DifficultyLevel
    {
        public Easy()
        {
            // Across the presets, speed rises 0.5, 1, 1.5 while the entrance delay falls 6, 3,
            // 1.5.
            motherSpd = 0.5f;
            enteranceDelay = 6;
        }
    }

    public class Normal : DifficultyLevel
    {
        public Normal()
        {
            motherSpd = 1f;
            enteranceDelay = 3;
        }
    }

    public class Hard : DifficultyLevel
    {
        public Hard()
        {
            motherSpd = 1.5f;
            enteranceDelay = 1.5f;
        }
    }
}
