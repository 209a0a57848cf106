using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows a rewarded video. BikeSelect.Update polls the "rewardvdo" flag that the outcome sets: 1
/// for a video watched to the end, 2 for one skipped or failed.
/// </summary>
public static class AdsTest
{
    public static void ShowUnityRewardedvideo()
    {
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
    }

    static void HandleShowResult(ShowResult result)
    {
        PlayerPrefs.SetInt("rewardvdo", result == ShowResult.Finished ? 1 : 2);
    }
}
