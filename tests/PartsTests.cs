/*
 * Tests single HUD parts and helpers in isolation, each built through Host and driven directly
 * rather than through a level. Private fields are read by name with Host.Get, and
 * DOTween.CompleteAll jumps every running tween to its end so final positions, scales and alphas
 * can be asserted. Random draws are checked with count ranges wide enough to absorb chance.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests
{
    [Fact]
    public void HintIconFliesToItsTargetAndIsDestroyed()
    {
        var hintAnim = Host.BuildHintAnim();
        var container = Host.Get<RectTransform>(hintAnim, "containerTransform");
        var to = new Vector3(4, 2, 0);
        Vector3? arrival = null;
        // The callback records where the icon is when it fires, proving it runs at arrival.
        hintAnim.StartWith(new Vector3(0, 0, 0), to, () => arrival = container.position);
        DOTween.CompleteAll();
        // After the flight the icon is at the target, has turned a full 360 degrees and is back to
        // unit scale; it is then destroyed, which Unity's overloaded == reports as equal to null.
        Assert.Equal((to, to, 360f, Vector3.one), (arrival, container.position, container.localEulerAngles.z, container.localScale));
        Assert.Equal(0.6f, Host.Get<CanvasGroup>(hintAnim, "canvasGroup").alpha);
        Assert.True(hintAnim.gameObject == null);
    }

    [Fact]
    public void SmoothPointsFollowTheBezierCurveFromFirstToLast()
    {
        // 20 segments give 21 points; the middle one is t = 0.5 of the quadratic curve: y = 0.25·0
        // + 0.5·1.5 + 0.25·0 = 0.75 and x = 0.5·2 + 0.25·4 = 2.
        var points = PathGenerator.GetSmoothPoints(new[] { new Vector3(0, 0, 0), new Vector3(2, 1.5f, 0), new Vector3(4, 0, 0) }, 20);
        Assert.Equal(21, points.Count);
        Assert.Equal((new Vector3(0, 0, 0), new Vector3(2, 0.75f, 0), new Vector3(4, 0, 0)), (points[0], points[10], points[20]));
    }

    [Fact]
    public void HintCardShowsTheClueAndTheCostOfItsIndex()
    {
        var item = Host.BuildHintItem();
        string Shown(string field) => Host.Get<Text>(item, field).text;
        item.SetData(1, new[] { "a", "b" });
        // Each call replaces what the previous one showed.
        item.SetData(2, new[] { "a", "b" });
        // The asserted costs 60, 90 and 120 for indices 0, 2 and 4 fit 60 + 15 × index.
        Assert.Equal(("HINT 2", "b", "90"), (Shown("titleText"), Shown("clueText"), Shown("costCoinsText")));
        item.SetData(0, new[] { "c" });
        Assert.Equal(("HINT", "c", "60"), (Shown("titleText"), Shown("clueText"), Shown("costCoinsText")));
        // Only the cost is asserted here, since all five clues are null.
        item.SetData(4, new string[5]);
        Assert.Equal("120", Shown("costCoinsText"));
    }

    [Fact]
    public void HintCardLocksAndUnlocks()
    {
        var item = Host.BuildHintItem();
        var cover = Host.Get<GameObject>(item, "lockedObject");
        var clue = Host.Get<Text>(item, "clueText").gameObject;
        var unlock = Host.Get<Button>(item, "unlockButton");
        (bool, bool) Covered() => (cover.activeSelf, clue.activeSelf);
        // true shows the clue and hides the cover; false does the reverse.
        item.LockState(true);
        Assert.Equal((false, true), Covered());
        item.LockState(false);
        Assert.Equal((true, false), Covered());
        // The animated form hides the unlock button and shows the clue at once, then slides the
        // cover to x 1080.
        item.SetLockState(true);
        Assert.Equal((false, true), (unlock.gameObject.activeSelf, clue.activeSelf));
        DOTween.CompleteAll();
        Assert.Equal(1080f, cover.transform.position.x);
        item.SetLockState(false);
        Assert.Equal((true, false), Covered());
        var clicks = 0;
        item.RegisterCallback(() => clicks++);
        unlock.onClick.Invoke();
        // After unregistering, the second click no longer reaches the callback, so the count stays
        // 1.
        item.UnRegisterCallback();
        unlock.onClick.Invoke();
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void ImageCopierMakesACollapsedCopyWithItsSprite()
    {
        var copier = Host.BuildImageCopier();
        var copy = copier.Make(new Vector3(5, 6, 0));
        var image = copy.GetComponent<TriggerElement>().image;
        // The copy starts collapsed at scale (0, 0, 1), which is Vector3.forward, and grows to
        // unit scale once its tween completes.
        Assert.Equal((true, copy, new Vector3(5, 6, 0), Vector3.forward), (copy.activeSelf, image.gameObject, copy.transform.position, copy.transform.localScale));
        Assert.Same(Host.Get<Sprite>(copier, "sprite"), image.sprite);
        Assert.Equal(new Vector2(64, 32), copy.GetComponent<RectTransform>().sizeDelta);
        DOTween.CompleteAll();
        Assert.Equal(Vector3.one, copy.transform.localScale);
    }

    [Fact]
    public void InputDeviceHandsOnItsDataAndMakesACopyAtItsTarget()
    {
        var device = Host.BuildInputDevice();
        var info = new LevelProgressInfo();
        device.SetData(info);
        var data = Host.Get<DataSource>(device, "dataSource");
        // SetData files the info and the target door in the data source under "info" and "door".
        Assert.Equal((info, Host.Get<Door>(device, "targetDoor")), (data["info"], data["door"]));
        // The copy is found by its clone name and starts collapsed at (100, 200).
        var copy = GameObject.Find("Key(Clone)");
        Assert.Equal((new Vector3(100, 200, 0), Vector3.forward), (copy.transform.position, copy.transform.localScale));
        DOTween.CompleteAll();
        Assert.Equal(Vector3.one, copy.transform.localScale);
    }

    [Fact]
    public void GiftsAreFoundInEitherListAndSpinsWinTwoThirdsOfWinPages()
    {
        var gifts = GiftManager.Instance;
        // Ids 3 and 4 come from different gift lists; id 6 is in neither, so null is returned.
        Assert.Equal(("towel", "water"), (gifts.GetboostObjectbyId(3).name, gifts.GetboostObjectbyId(4).name));
        Assert.Null(gifts.GetboostObjectbyId(6));
        // Over 4000 draws the ranges centre on 1280 Coin_25 (32%) and 1360 Spin_3 (34%), each
        // allowing ±200 for chance.
        var types = Enumerable.Range(0, 4000).Select(i => gifts.GetWinpageGiftType()).ToList();
        Assert.InRange(types.Count(type => type == GiftType.Coin_25), 1080, 1480);
        Assert.InRange(types.Count(type => type == GiftType.Spin_3), 1160, 1560);
    }

    [Fact]
    public void InterstitialAdsGoThroughTheBridgeUnlessTheUserIsAdFree()
    {
        // While the user is ad-free, loading never reaches the bridge.
        Reg.PlatformAPI.SetAdFreeUser(true);
        AppInterstialAd.LoadAd(7);
        Assert.False(AndroidAdBridge.Instance.IsAdLoaded(7));
        Reg.PlatformAPI.SetAdFreeUser(false);
        AppInterstialAd.LoadAd(7);
        Reg.PlatformAPI.SetAdFreeUser(true);
        AppInterstialAd.ShowAd(7);
        // While ad-free, both queries report false and showing does nothing; switching back
        // reveals the ad is still loaded, so that show didn't use it up.
        Assert.Equal((false, false), (AppInterstialAd.isAdLoaded(7), AppInterstialAd.isAdLoadedWhenShow(7)));
        Reg.PlatformAPI.SetAdFreeUser(false);
        Assert.Equal((true, true), (AppInterstialAd.isAdLoaded(7), AppInterstialAd.isAdLoadedWhenShow(7)));
        AppInterstialAd.ShowAd(7);
        // A real show uses up the loaded ad.
        Assert.False(AppInterstialAd.isAdLoaded(7));
        // Ends the playback that the last show started.
        AndroidAdBridge.Instance.FinishPlaying(false);
    }
}
