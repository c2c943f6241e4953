using UnityEngine;

public partial class MainScreen
{
    public UISprite videoButton;
    MessageHandler mVideoReady;

    /// <summary>Shows the notice of a paid reward video.</summary>
    void ShowVideoRewardCompleted()
    {
        videoRewardCompleted.SetActiveRecursively(true);
    }

    /// <summary>
    /// The video button shows the reward it pays (RewardVideo.RewardType), available once a video
    /// is ready.
    /// </summary>
    void ShowVideoButton()
    {
        bool gem = RewardVideo.RewardType == 1;
        if (VideoAdReceiver.videoReady)
        {
            videoButton.spriteName = gem ? UIUtils.VideoRewardGemAvailable : UIUtils.VideoRewardCoinAvailable;
        }
        else
        {
            videoButton.spriteName = gem ? UIUtils.VideoRewardGemUnavailable : UIUtils.VideoRewardCoinUnavailable;
        }
    }
}
