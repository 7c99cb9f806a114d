using System;
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's services are static, as in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelScreenTests : IDisposable
{
    /// <summary>
    /// Paths to the inner button of each hint widget, used for clicks and interactable checks; the
    /// bare "extendHintButton" and "freeHintButton" paths address the widget itself.
    /// </summary>
    private const string Brain = "extendHintButton.BrainHintButton";
    private const string FreeHint = "freeHintButton.MyButton";

    private LevelScreen level;
    /// <summary>
    /// xUnit builds a new instance per test, so this starts null and stays null unless a ClickBrain
    /// event arrives; tests assert null to prove none was dispatched.
    /// </summary>
    private bool? clickBrain;

    public LevelScreenTests()
    {
        // Registered with the same arguments Dispose passes to RemoveEventListener, so the two
        // calls must stay in step.
        Reg.EventDispatcher.AddEventListener(AppEventType.ClickBrain, "OnClickBrain", this, false);
    }

    public void Dispose()
    {
        // Destroying the level stops it reacting to clicks and events, as
        // LeavingTheScreenStopsClicksAndEvents checks, so its handlers don't answer another test's
        // dispatches.
        level?.OnDestroy();
        Reg.EventDispatcher.RemoveEventListener(AppEventType.ClickBrain, "OnClickBrain", this, false);
    }

    private void OnClickBrain(AppEvent<bool> evt) => clickBrain = evt.Data;

    private void Start(int levelOrder, int coins = 200)
    {
        // Sets the balance to exactly coins: from 250 with coins 200 it subtracts 50; from a lower
        // balance the amount is negative.
        CurrencyManager.SubCoins(CurrencyManager.CoinCount - coins, false);
        level = Host.BuildLevel(levelOrder);
        level.Start();
        // Ends the HUD's entry tweens at once so positions and states are final before any assert.
        DOTween.CompleteAll();
    }

    /// <summary>
    /// HUD parts live under the level's "hud" member; each dot-separated segment names the next
    /// member.
    /// </summary>
    private T Get<T>(string path) => Host.Get<T>(level, "hud." + path);
    private string Click(string button) => Output(() => Host.Click(level, button));
    /// <summary>
    /// The last entry is the most recently opened dialog; indexing with ^1 throws when none are
    /// open.
    /// </summary>
    private static (DialogType Type, DialogContext Context) Top => DialogManager.OpenDialogs[^1];

    // What the stand-ins print while the action runs.
    private static string Output(Action action)
    {
        var writer = new StringWriter();
        Console.SetOut(writer);
        action();
        return writer.ToString();
    }

    private static string UseBrain(bool isFree) => Output(() => Reg.EventDispatcher.DispatchEvent(AppEventType.UseBrain, isFree));

    /// <summary>
    /// The dialog must be a hint dialog whose counts match and whose clues are those of the current
    /// level.
    /// </summary>
    private static void AssertHintDialog(int count, int oldCount)
    {
        var context = Assert.IsType<HintDialogContext>(Top.Context);
        Assert.Equal((DialogType.HintDialog, count, oldCount), (Top.Type, context.UseBrainCount, context.OldUseBrainCount));
        Assert.Equal(GameData.GetLevelInfoByOrder(GameData.CurrentLevel).Clues, context.Clues);
    }

    /// <summary>
    /// Levels 1 to 3 show progressively more buttons, with level 3 showing all of them; the brain
    /// cost reads 60 on every level.
    /// </summary>
    [Theory]
    [InlineData(1, false, false, false)]
    [InlineData(2, true, true, false)]
    [InlineData(3, true, true, true)]
    public void HudShowsTheLevelAndTheButtonsOfItsStrategy(int levelOrder, bool ask, bool hint, bool freeHint)
    {
        Start(levelOrder);
        Assert.Equal($"Level {levelOrder}", Get<Text>("missionText").text);
        Assert.Equal(ask, Get<Button>("askButton").gameObject.activeSelf);
        Assert.Equal(hint, Get<ExtendHintButton>("extendHintButton").gameObject.activeSelf);
        Assert.Equal(freeHint, Get<HintButton>("freeHintButton").gameObject.activeSelf);
        Assert.Equal(freeHint, Get<Button>(FreeHint).interactable);
        Assert.Equal("60", Get<Text>("brainCostText").text);
        Assert.True(Get<Image>("brainIcon").gameObject.activeSelf);
    }

    [Fact]
    public void LevelWithoutCluesDisablesThePaidHintAndHidesItsCost()
    {
        // Level 4 has no clues, so the paid hint button is disabled and its cost hidden; giving
        // the HUD level 3's data shows the cost again.
        Start(4);
        Assert.False(Get<Button>(Brain).interactable);
        Assert.False(Get<Text>("brainCostText").gameObject.activeSelf);
        Host.Get<GameHUD>(level, "hud").SetData(new LevelProgressInfo { LevelOrder = 3 });
        Assert.True(Get<Text>("brainCostText").gameObject.activeSelf);
    }

    [Theory]
    [InlineData("pauseButton", DialogType.PauseDialog, "back")]
    [InlineData("shopButton", DialogType.ShopDialog, "click_shop")]
    public void PauseAndShopOpenTheirDialogOnTop(string button, DialogType type, string report)
    {
        Start(3);
        var count = DialogManager.OpenDialogs.Count;
        var output = Click(button);
        // These dialogs report "main" as their origin, whereas the free coins dialog reports
        // "game".
        Assert.Equal((count + 1, type, "main"), (DialogManager.OpenDialogs.Count, Top.Type, Top.Context.From));
        Assert.Contains("[sound] button", output);
        Assert.Contains($"ReportEvent(game_page, {report}, Feed the cat)", output);
    }

    [Fact]
    public void AskButtonAsksAFriendAboutTheLevel()
    {
        Start(2);
        Assert.Contains("AskFriend(1002)", Click("askButton"));
    }

    [Fact]
    public void PaidHintChargesTheFirstHintOnly()
    {
        // With 100 coins the first paid hint costs 60, leaving 40, raises ClickBrain with true and
        // blanks the cost text. The second click opens the dialog with counts (1, 1) and charges
        // nothing.
        Start(3, coins: 100);
        Click(Brain);
        Assert.Equal((true, 40, string.Empty), (clickBrain, CurrencyManager.CoinCount, Get<Text>("brainCostText").text));
        AssertHintDialog(1, 0);
        Click(Brain);
        Assert.Equal(40, CurrencyManager.CoinCount);
        AssertHintDialog(1, 1);
    }

    [Fact]
    public void PaidHintWithTooFewCoinsOpensNothing()
    {
        // 59 is one short of the cost, so ClickBrain carries false, coins stay 59, no dialog opens
        // and the cost still reads 60.
        Start(3, coins: 59);
        var count = DialogManager.OpenDialogs.Count;
        Click(Brain);
        Assert.Equal((false, 59, count, "60"), (clickBrain, CurrencyManager.CoinCount, DialogManager.OpenDialogs.Count, Get<Text>("brainCostText").text));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HintOnALevelWithoutCluesOnlyShowsAToast(bool isFree)
    {
        Start(4);
        var count = DialogManager.OpenDialogs.Count;
        // Free or paid, a level without clues only prints a toast: no ClickBrain event, no charge,
        // no dialog.
        Assert.Contains("ShowToast(Can not find available clue.)", UseBrain(isFree));
        Assert.Equal((null, 200, count), (clickBrain, CurrencyManager.CoinCount, DialogManager.OpenDialogs.Count));
    }

    [Fact]
    public void FreeHintOpensTheNextClueUntilAllAreShown()
    {
        // Level 2 has two clues: each free hint raises the count (1, 0), then (2, 1); a third
        // stays at 2 with old count 2, and coins never move from 200.
        Start(2);
        UseBrain(true);
        AssertHintDialog(1, 0);
        UseBrain(true);
        AssertHintDialog(2, 1);
        UseBrain(true);
        AssertHintDialog(2, 2);
        Assert.Equal(200, CurrencyManager.CoinCount);
    }

    [Fact]
    public void FreeHintButtonOffersFreeCoinsOrAVideoThatPaysOnlyWhenWatched()
    {
        // With the key absent, the first click opens FreeCoinsDialog from "game" and disables the
        // button; setting the key to 0 sends later clicks down the video path.
        PlayerPrefs.DeleteKey("is_clue_free_coin_show");
        Start(3);
        Click(FreeHint);
        Assert.Equal((DialogType.FreeCoinsDialog, "game", false), (Top.Type, Top.Context.From, Get<Button>(FreeHint).interactable));
        PlayerPrefs.SetInt("is_clue_free_coin_show", 0);
        Click(FreeHint);
        Assert.Contains("ShowToast(Ads Not Ready!)", Click(FreeHint));
        // A watched video opens the claim dialog with the reward amount and type VideoReward and
        // enables the button again.
        AndroidAdBridge.Instance.FinishPlaying(true);
        var context = Assert.IsType<FreeCoinsClamDialogContext>(Top.Context);
        Assert.Equal((FreeCoinRewardUtil.Instance.GetRewardNum(), FreeCoinsType.VideoReward, true), (context.coins, context.type, Get<Button>(FreeHint).interactable));
        var count = DialogManager.OpenDialogs.Count;
        Click(FreeHint);
        // An unfinished video opens no dialog.
        AndroidAdBridge.Instance.FinishPlaying(false);
        Assert.Equal(count, DialogManager.OpenDialogs.Count);
    }

    [Fact]
    public void EnterAndExitSlideOnlyTheShownHintButtons()
    {
        Start(2);
        AppHintRewardAd.FreeHint.Load();
        var hint = Get<ExtendHintButton>("extendHintButton").transform;
        var freeHint = Get<HintButton>("freeHintButton").transform;
        // false and true play the two slides; after the first, the hint widget sits at x 1200 and
        // the free hint at 900; after the second, the hint widget sits at 900 while the free hint
        // button stays disabled.
        Host.Get<GameHUD>(level, "hud").StartAnimation(false);
        DOTween.CompleteAll();
        Assert.Equal((1200f, 900f), (hint.position.x, freeHint.position.x));
        Host.Get<GameHUD>(level, "hud").StartAnimation(true);
        DOTween.CompleteAll();
        Assert.Equal(900f, hint.position.x);
        Assert.False(Get<Button>(FreeHint).interactable);
    }

    [Fact]
    public void LeavingTheScreenStopsClicksAndEvents()
    {
        Start(3);
        // After OnDestroy none of the clicks or events below opens a dialog or changes the cost
        // text.
        level.OnDestroy();
        var count = DialogManager.OpenDialogs.Count;
        Click("pauseButton");
        Click(Brain);
        UseBrain(true);
        Reg.EventDispatcher.DispatchEvent(AppEventType.ClickBrain, true);
        Assert.Equal((count, "60"), (DialogManager.OpenDialogs.Count, Get<Text>("brainCostText").text));
    }
}
