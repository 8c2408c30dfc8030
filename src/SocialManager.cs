using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The scene's ads: an interstitial between screens, and a rewarded video that brings the player back
/// when it is watched to the end.
/// </summary>
public class SocialManager : MonoBehaviour
{
    public string interstitialId = "video";
    public string rewardedId = "rewardedVideo";
    private static SocialManager instance;

    public static SocialManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void RequestAds()
    {
        Advertisement.Load(interstitialId);
    }

    public void ShowAds()
    {
        Advertisement.Show(interstitialId);
    }

    /// <summary>
    /// GameCt.loadunitys tells the level whether a rewarded video is ready to show.
    /// </summary>
    public void RequestUnityAds()
    {
        Advertisement.Load(rewardedId);
        GameCt.loadunitys = Advertisement.IsReady(rewardedId);
    }

    public void ShowUnityAds()
    {
        Advertisement.Show(rewardedId, new ShowOptions { resultCallback = HandleShowResult });
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            GameCt.heathplayer = 100;
            GameCt.loadunitys = false;
            ManagerScript.Intance.Resume();
        }
    }
}
