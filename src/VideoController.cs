public class VideoController
{
    public static readonly VideoController Instance = new VideoController();

    // Plays the free hint's video; the ad bridge plays only a loaded one.
    public void TryLookVideo(string placement)
    {
        AppHintRewardAd.FreeHint.Show();
    }
}
