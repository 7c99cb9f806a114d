public class VideoController
{
    public static readonly VideoController Instance = new VideoController();

    // Plays the free hint's video when one is loaded.
    public void TryLookVideo(string placement)
    {
        if (AppHintRewardAd.FreeHint.IsLoadedWhenShow())
        {
            AppHintRewardAd.FreeHint.Show();
        }
    }
}
