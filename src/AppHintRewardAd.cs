/// <summary>
/// The free hint's rewarded video. The bridge's reports for its view id become app events, and
/// every close loads the next video.
/// </summary>
public class AppHintRewardAd
{
    public static readonly AppHintRewardAd FreeHint = new AppHintRewardAd(2);

    private readonly int viewId;

    private AppHintRewardAd(int viewId)
    {
        this.viewId = viewId;
        AndroidAdBridge.Instance.AdLoaded += id => Report(id, AppEventType.FreeHintLoaded);
        AndroidAdBridge.Instance.AdRewarded += id => Report(id, AppEventType.FreeHintRewarded);
        AndroidAdBridge.Instance.AdClosed += id =>
        {
            if (Report(id, AppEventType.FreeHintClosed))
            {
                Load();
            }
        };
    }

    public void Load()
    {
        AndroidAdBridge.Instance.LoadAd(viewId);
    }

    public void Show()
    {
        AndroidAdBridge.Instance.ShowAd(viewId);
    }

    public bool IsLoadedWhenShow()
    {
        return AndroidAdBridge.Instance.IsAdLoadedWhenShow(viewId);
    }

    private bool Report(int id, AppEventType type)
    {
        if (id != viewId)
        {
            return false;
        }
        Reg.EventDispatcher.DispatchEvent(type);
        return true;
    }
}
