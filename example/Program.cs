// The engine's part: builds the level screen as its scene would, starts it, clicks as the player
// would, finishes the tweens and prints what the screen shows after each step; then the parts.
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// Level 3 is the first level where UserStrategy shows both the paid and the free hint button.
var level = Host.BuildLevel(3);
// Tweens are completed before the print, so each line shows end values; shows replaces the level
// summary for the parts built later.
void Step(string title, Action action, Func<string> shows = null)
{
    Console.WriteLine("== " + title);
    action();
    DOTween.CompleteAll();
    Console.WriteLine(shows == null ? Host.Show(level) : shows());
}
Step("Start on level 3", level.Start);
Step("Pause", () => Host.Click(level, "pauseButton"));
Step("Shop", () => Host.Click(level, "shopButton"));
Step("Ask a friend", () => Host.Click(level, "askButton"));
Step("Paid hint", () => Host.Click(level, "extendHintButton.BrainHintButton"));
// Dispatched straight to the listeners, as no button is pressed; true is the event's data.
Step("Free hint (UseBrain event)", () => Reg.EventDispatcher.DispatchEvent(AppEventType.UseBrain, true));
Step("Free-hint button", () => Host.Click(level, "freeHintButton.MyButton"));
// A stored 0 makes CPlayerPrefs.GetBool read false for this key, whatever default it is given.
PlayerPrefs.SetInt("is_clue_free_coin_show", 0);
Step("Free-hint button, preference off", () => Host.Click(level, "freeHintButton.MyButton"));
// FinishPlaying needs a video that ShowAd started; with none playing, playing.Value throws
// InvalidOperationException.
Step("Video watched to the end", () => AndroidAdBridge.Instance.FinishPlaying(true));
Step("Free-hint button, preference off", () => Host.Click(level, "freeHintButton.MyButton"));
// A skipped video raises only AdClosed, with no AdRewarded before it.
Step("Video skipped", () => AndroidAdBridge.Instance.FinishPlaying(false));
Step("Exit animation", () => Host.Get<GameHUD>(level, "hud").StartAnimation(false));
Step("Leave the screen, then click pause", () =>
{
    // OnDestroy is called without destroying anything, so the click after it shows what the screen
    // still answers.
    level.OnDestroy();
    Host.Click(level, "pauseButton");
});

var icon = Host.BuildHintAnim();
var container = icon.MyTransform;
Step("Flying hint icon, to (4, 0, 0)", () => icon.StartWith(new Vector3(0, 0, 0), new Vector3(4, 0, 0), () => Console.WriteLine($"  arrived at {container.position}")),
    () => $"  at {container.position}, turned {container.localEulerAngles.z}, scale {container.localScale}, alpha {Host.Get<CanvasGroup>(icon, "canvasGroup").alpha}, destroyed {icon.gameObject == null}");

var item = Host.BuildHintItem();
Step("Hint card 2 of level 3, unlocked", () =>
{
    item.SetData(1, GameData.GetLevelInfoByOrder(3).Clues);
    item.SetLockState(true);
}, () => $"  {Host.Get<Text>(item, "titleText").text}: {Host.Get<Text>(item, "clueText").text} ({item.CostCoins} coins), cover at x {Host.Get<GameObject>(item, "lockedObject").transform.position.x}");

string Copy(GameObject made) => $"  {made.name} at {made.transform.position}, scale {made.transform.localScale}";
// The step prints the copy before and after CompleteAll, so the two lines give the scale before
// and after its tweens.
var copy = Host.BuildImageCopier().Make(new Vector3(5, 6, 0));
Step("Image copier, at (5, 6, 0)", () => Console.WriteLine(Copy(copy)), () => Copy(copy));
Host.BuildInputDevice().SetData(new LevelProgressInfo());
// The copy is not returned here, so it is found by its clone name; Find takes the last active
// match.
var key = GameObject.Find("Key(Clone)");
Step("Input device, target at (1, 2, 0)", () => Console.WriteLine(Copy(key)), () => Copy(key));

var gifts = GiftManager.Instance;
Step("Gifts", () => { }, () => $"  boost 2: {gifts.GetboostObjectbyId(2).name}, boost 5: {gifts.GetboostObjectbyId(5).name}, win page: {gifts.GetWinpageGiftType()}");
Step("Interstitial ad 1, loaded", () => AppInterstialAd.LoadAd(1), () => $"  loaded {AppInterstialAd.isAdLoaded(1)}");
Step("Interstitial ad 1, shown", () => AppInterstialAd.ShowAd(1), () => $"  loaded {AppInterstialAd.isAdLoadedWhenShow(1)}");
