/*
 * Keeps the shop state, made up of a coin balance, ball unlocks and upgrade levels, and stores all
 * of it in PlayerPrefs. Initialize, run from Start, reloads the coins, each upgrade's level and
 * each ball's lock flag. The purchase methods deduct coins, then save and reload so the fields
 * match the stored values. ApplyUpgrades passes the first two upgrade levels to the GameManager as
 * extra shots and coin factor.
 */
using UnityEngine;
using System;

public class Store : MonoBehaviour
{
    public static Store _instance;
    /// <summary>
    /// Finds a Store in the scene on first use; if none exists, it instantiates the Utility prefab
    /// from Resources and searches again.
    /// </summary>
    public static Store instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Store>();
                if (_instance == null)
                {
                    GameObject g = Instantiate(Resources.Load("Utility", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
                    g.name = "Utility";
                    _instance = FindObjectOfType<Store>();
                }
            }
            return _instance;
        }
    }

    [Serializable]
    public struct Ball
    {
        public string saveId;
        public int cost;
        public string bonusText;
        public Sprite sprite;
        public bool locked;
    }
    [Serializable]
    public struct Upgrade
    {
        public string saveId;
        public int amountMax;
        public int amountCur;
        public int baseCost;
        public float costIncrease;
    }

    public Upgrade[] upgrades;
    public Ball[] balls;

    public int curCoins;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        Initialize();
    }

    public void Initialize()
    {
        LoadCoins();

        for (int i = 0; i < upgrades.Length; i++)
        {
            LoadUpgrade(i);
        }

        for (int i = 0; i < balls.Length; i++)
        {
            // A missing key reads as 0, so a ball stays locked until UnlockBall stores 1 under its
            // saveId.
            balls[i].locked = PlayerPrefs.GetInt(balls[i].saveId) == 0;
        }
    }

    /// <summary>
    /// Coins are deducted without a balance check, so callers must confirm the player can afford
    /// the ball.
    /// </summary>
    public void UnlockBall(int id)
    {
        balls[id].locked = false;
        PlayerPrefs.SetInt(balls[id].saveId, 1);
        curCoins -= balls[id].cost;
        SaveCoins();
        LoadCoins();
    }

    public void LoadCoins()
    {
        curCoins = PlayerPrefs.GetInt("Coins");
    }

    public void SaveCoins()
    {
        PlayerPrefs.SetInt("Coins", curCoins);
    }

    public int GetUpgradeCost(int id)
    {
        // Cost grows linearly with levels already bought: with base 100 and increase 50, level 2
        // costs 100 + 50 * 2 = 200.
        return (int)(upgrades[id].baseCost + upgrades[id].costIncrease * upgrades[id].amountCur);
    }

    void SaveUpgrade(int id)
    {
        PlayerPrefs.SetInt(upgrades[id].saveId, upgrades[id].amountCur);
    }

    void LoadUpgrade(int id)
    {
        upgrades[id].amountCur = PlayerPrefs.GetInt(upgrades[id].saveId);
    }

    public void BuyUpgrade(int id)
    {
        curCoins -= GetUpgradeCost(id);
        upgrades[id].amountCur++;
        SaveCoins();
        LoadCoins();
        SaveUpgrade(id);
        LoadUpgrade(id);
    }

    public void ApplyUpgrades()
    {
        for (int i = 0; i < upgrades.Length; i++)
        {
            LoadUpgrade(i);
        }
        // Index 0 is used as extra shots and index 1 as coin factor, so upgrades needs at least
        // two entries.
        GameManager.instance.AddShots(upgrades[0].amountCur);
        GameManager.instance.coinFactor += upgrades[1].amountCur;
    }
}
