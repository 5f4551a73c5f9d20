/*
 * Wraps Unity Ads rewarded-video playback and reports the outcome through the public status field.
 * That field moves from Type_None to Type_Start when a video is shown, then to Type_Finished or
 * Type_Failure when the result callback arrives.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public enum eAdStatus
{
    Type_None,
    Type_Start,
    Type_Finished,
    Type_Failure,
    Type_Null
};

public class DfUnityADSCtrl : MonoBehaviour
{
    private const string android_game_id = "YOUR_ANDROID_GAME_ID";
    private const string ios_game_id = "YOUR_IOS_GAME_ID";
    private const string rewarded_video_id = "rewardedVideo";

    /// <summary>
    /// Callers poll this field. It keeps the last outcome until adStatusReset is called, so reset
    /// it before showing another video.
    /// </summary>
    public eAdStatus status;

    // Use this for initialization
    void Start()
    {
        Initialize();
        adStatusReset();
    }

    void Initialize()
    {
        Advertisement.Initialize(android_game_id);
    }

    public void adStatusReset()
    {
        status = eAdStatus.Type_None;
    }

    /// <summary>
    /// Returns false and leaves status untouched when no rewarded video is ready. Only a true
    /// return leads to HandleShowResult later setting the outcome.
    /// </summary>
    public bool ShowRewardedAd()
    {
        if (Advertisement.IsReady(rewarded_video_id))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewarded_video_id, options);
            status = eAdStatus.Type_Start;
            return true;
        }
        return false;

    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                status = eAdStatus.Type_Finished;
                break;
            // A skipped video counts as Type_Failure, so only a fully watched video reaches
            // Type_Finished.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                status = eAdStatus.Type_Failure;
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                status = eAdStatus.Type_Failure;
                break;
            default:
                status = eAdStatus.Type_Failure;
                break;
        }
    }
}
