using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Sits with the Store on the Utility prefab and survives scene loads, so the hole to play and the
/// coins are there when the next scene starts. Also asks Unity Ads for rewarded ads.
/// </summary>
public class Utility : MonoBehaviour
{
    public static Utility _instance;
    /// <summary>
    /// Falls back to the Utility prefab that Store.instance instantiates from Resources.
    /// </summary>
    public static Utility instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Utility>();
                if (_instance == null)
                {
                    _instance = Store.instance.GetComponent<Utility>();
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// The hole to play counted across courses, 18 per course; 0 starts hole 1.
    /// </summary>
    public int levelToLoad;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public bool IsRewardedUnityAdReady()
    {
        return Advertisement.IsReady("rewardedVideo");
    }

    /// <summary>
    /// reward runs only once the player has watched the ad to the end, not when it is skipped.
    /// </summary>
    public void ShowRewardedUnityAd(System.Action reward)
    {
        if (IsRewardedUnityAdReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions
            {
                resultCallback = result =>
                {
                    if (result == ShowResult.Finished)
                        reward();
                }
            });
        }
    }
}
