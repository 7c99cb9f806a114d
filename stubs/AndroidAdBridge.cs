// Stand-in for the Android ad bridge (the native ad SDK). A load fills at once; ShowAd plays the
// loaded ad until FinishPlaying ends it. Reports reach the game as C# callbacks with the view id.
using System;
using System.Collections.Generic;

public class AndroidAdBridge
{
    public static readonly AndroidAdBridge Instance = new AndroidAdBridge();

    private readonly HashSet<int> loaded = new HashSet<int>();
    private int? playing;

    public event Action<int> AdLoaded;
    public event Action<int> AdRewarded;
    public event Action<int> AdClosed;

    public void LoadAd(int viewId)
    {
        loaded.Add(viewId);
        AdLoaded?.Invoke(viewId);
    }

    public void ShowAd(int viewId)
    {
        if (loaded.Remove(viewId))
        {
            playing = viewId;
        }
    }

    public bool IsAdLoaded(int viewId) => loaded.Contains(viewId);
    public bool IsAdLoadedWhenShow(int viewId) => IsAdLoaded(viewId);

    // The viewer's part: the ad is watched to the end (rewarded, then closed) or skipped.
    public void FinishPlaying(bool watchedToEnd)
    {
        var viewId = playing.Value;
        playing = null;
        if (watchedToEnd)
        {
            AdRewarded?.Invoke(viewId);
        }
        AdClosed?.Invoke(viewId);
    }
}
