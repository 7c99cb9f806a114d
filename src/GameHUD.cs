/*
 * Runs the in-game header: it wires the pause, shop, ask-friend, paid clue ("brain") and free-hint
 * buttons to dialogs, coin spending, platform calls and analytics, and subscribes to dispatcher
 * events for brain use, input-device changes and the free-hint video. Initialize wires everything
 * and Dispose undoes it. SetData must run for each level before any brain click or UseBrain event,
 * since those read its progress record. The free-hint reward spans three steps: a click starts the
 * video, FreeHintRewarded raises a flag, and FreeHintClosed shows the claim dialog only if that
 * flag is up.
 */
using System.Collections;
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class GameHUD : MonoBehaviour
{
    [SerializeField] private Button pauseButton;
    [SerializeField] private Button shopButton;
    [SerializeField] private Button askButton;

    [SerializeField] private ExtendHintButton extendHintButton;
    [SerializeField] private Text                       brainCostText;
    [SerializeField] private HintButton                 freeHintButton;


    [SerializeField] private Text missionText;

    [SerializeField] private HintWarnAnimation hintWarnAnimation;
    [SerializeField] private Image             brainIcon;

    /// <summary>
    /// Set true by FreeHintRewarded and read and cleared by FreeHintClosed; SetData and every
    /// free-hint click reset it, so a reward from an earlier video cannot open the claim dialog
    /// later.
    /// </summary>
    private bool               isFreeCoinRewarded = false;
    /// <summary>
    /// Progress of the level on screen, supplied by SetData and cleared by Dispose; UseBrain and
    /// CheckBrain read useBrainCount from it.
    /// </summary>
    private LevelProgressInfo  currentProgressInfo;
    private int                screenshotWidth;
    private int                screenshotHeight;
    private Texture2D          texture;
    private string             screenshotPath = string.Empty;

    public void Initialize()
    {
        pauseButton.onClick.AddListener(OnPauseClicked);
        shopButton.onClick.AddListener(OnShopClicked);
        askButton.onClick.AddListener(AskFriend);

        extendHintButton.BrainHintButton.onClick.AddListener(OnBrainClicked);

        freeHintButton.MyButton.onClick.AddListener(OnFreeHintClicked);

        //compute screenshot rect
        screenshotPath = Reg.ImgSavedPath;
        // Screen size is taken once here, so Screenshot keeps using these values even if the
        // screen size changes afterwards.
        screenshotWidth = Screen.width;
        screenshotHeight = Screen.height;


        // Each handler is named by a string that matches a private method further down; renaming
        // such a method means changing the string here and in Dispose.
        Reg.EventDispatcher.AddEventListener(AppEventType.UseBrain
            , "OnUseBrain", this, false);


        Reg.EventDispatcher.AddEventListener(AppEventType.InputDeviceExpand
            , "OnInputDeviceExpand", this, false);
        Reg.EventDispatcher.AddEventListener(AppEventType.InputDeviceCollapse
            , "OnInputDeviceCollapse", this, false);

        Reg.EventDispatcher.AddEventListener(AppEventType.FreeHintLoaded, "OnFreeHintLoaded", this, false);
        Reg.EventDispatcher.AddEventListener(AppEventType.FreeHintRewarded, "OnFreeHintRewarded", this, false);
        Reg.EventDispatcher.AddEventListener(AppEventType.FreeHintClosed, "OnFreeHintClosed", this, false);
    }

    /// <summary>
    /// Mirrors Initialize. RemoveAllListeners also drops any button listeners added by other code,
    /// not only the ones added here.
    /// </summary>
    public void Dispose()
    {
        pauseButton.onClick.RemoveAllListeners();
        shopButton.onClick.RemoveAllListeners();
        extendHintButton.BrainHintButton.onClick.RemoveAllListeners();
        freeHintButton.MyButton.onClick.RemoveAllListeners();
        askButton.onClick.RemoveAllListeners();

        Reg.EventDispatcher.RemoveEventListener     (AppEventType.UseBrain, "OnUseBrain", this, false);

        Reg.EventDispatcher.RemoveEventListener(AppEventType.InputDeviceExpand
            , "OnInputDeviceExpand", this, false);
        Reg.EventDispatcher.RemoveEventListener(AppEventType.InputDeviceCollapse
            , "OnInputDeviceCollapse", this, false);

        Reg.EventDispatcher.RemoveEventListener(AppEventType.FreeHintLoaded, "OnFreeHintLoaded", this, false);
        Reg.EventDispatcher.RemoveEventListener(AppEventType.FreeHintRewarded, "OnFreeHintRewarded", this, false);
        Reg.EventDispatcher.RemoveEventListener(AppEventType.FreeHintClosed, "OnFreeHintClosed", this, false);

        currentProgressInfo = null;
    }

    public void SetData(LevelProgressInfo progressInfo)
    {
        this.isFreeCoinRewarded = false;
        currentProgressInfo = progressInfo;
        var currentLevel = progressInfo.LevelOrder;


        // The ask-friend button appears only from level 2 on; level 1 hides it.
        askButton.gameObject.SetActive(currentLevel > 1);

        extendHintButton.gameObject.SetActive(UserStrategy.ShouldShowHintBtn(currentLevel));


        freeHintButton.gameObject.SetActive(UserStrategy.ShouldShowFreeHintBtn(currentLevel));


        missionText.text = string.Format("Level {0}", currentLevel);

        var levelVO = GameData.GetLevelInfoByOrder(currentProgressInfo.LevelOrder);

        // A level with no clues gets a disabled brain button and no cost label. Otherwise the
        // label starts with the cost for the current use count, and CheckBrain then decides
        // whether to keep it.
        if (CollectionHelper.IsNullOrEmpty(levelVO.Clues))
        {
            extendHintButton.BrainHintButton.interactable = false;
            brainCostText.gameObject.SetActive(false);
        }
        else
        {
            extendHintButton.BrainHintButton.interactable = true;
            brainCostText.gameObject.SetActive(true);
            brainCostText.text = string.Format("{0}", ConfigController.GetBrainHintCoinCount(currentProgressInfo.useBrainCount));
            CheckBrain(progressInfo);
        }
    }

    /// <summary>
    /// Shows the brain icon and cost only while the level's use count is 0 or below, because
    /// UseBrain charges coins only for the first use. After that the label is emptied.
    /// </summary>
    public void CheckBrain(LevelProgressInfo progressInfo) {

        brainIcon.gameObject.SetActive(progressInfo.useBrainCount <= 0);
            
        if (progressInfo.useBrainCount <= 0)
        {
            brainCostText.text = string.Format("{0}", ConfigController.GetBrainHintCoinCount(currentProgressInfo.useBrainCount));
        } else {
            brainCostText.text = string.Empty;
        }
    }

    /// <summary>
    /// Slides both hint buttons in or out. On entry it also rechecks whether the free-hint video is
    /// ready, so the free button's state is current.
    /// </summary>
    public void StartAnimation(bool isEnter)
    {
        DoAnimWith(extendHintButton.gameObject, isEnter);
        DoAnimWith(freeHintButton.gameObject, isEnter);

        if (isEnter)
        {
            TryShowFreeButton();
        }
    }

    void DoAnimWith(GameObject go, bool isEnter)
    {
        // Inactive buttons, for example those hidden by SetData, and objects without a
        // MoveAnimation are skipped without notice.
        if (go.activeSelf)
        {
            var moveAnim = go.GetComponent<MoveAnimation>();
            if (null != moveAnim)
            {
                if (isEnter)
                {
                    moveAnim.Show();
                }
                else
                {
                    moveAnim.Dismiss(null);
                }
            }
        }
    }

    private void OnPauseClicked()
    {
        SoundHelper.Button();

        var context = new DialogContext("main");
        DialogManager.ShowDialog(DialogType.PauseDialog, context, DialogShowOption.STACK);

        Reg.PlatformAPI.ReportEvent("game_page", "back", GameData.GetLevelName(GameData.CurrentLevel));

        UserBehaviorUtil.TrackUserBehavior("game", "back_home", true);

        FirebaseAnalyticsUtil.recordUserBehavior("Play_head_pause");
    }

    private void OnSettingsClicked()
    {
        SoundHelper.DialogAppear();
        var context = new DialogContext("main");
        DialogManager.ShowDialog(DialogType.SettingsDialog, context, DialogShowOption.STACK);

        UserBehaviorUtil.TrackUserBehavior("game", "setting", true);
    }

    private void OnShopClicked()
    {
        SoundHelper.Button();

        FirebaseAnalyticsUtil.recordUserBehavior("Play_head_coins");

        var context = new DialogContext("main");
        DialogManager.ShowDialog(DialogType.ShopDialog, context, DialogShowOption.STACK);

        Reg.PlatformAPI.ReportEvent("game_page", "click_shop", GameData.GetLevelName(GameData.CurrentLevel));

        UserBehaviorUtil.TrackUserBehavior("game", "coin_shop", true);
    }

    /// <summary>
    /// The paid path. The free path comes through the UseBrain event with a true flag.
    /// </summary>
    private void OnBrainClicked()
    {
        FirebaseAnalyticsUtil.recordUserBehavior("Play_brain_click");
        UseBrain(false);
    }

    /// <summary>
    /// Free use needs at least one clue. It dispatches ClickBrain(true) only while clues remain,
    /// and it always opens the hint dialog. Paid use with a count of 0 charges the first-use cost
    /// and dispatches ClickBrain with the outcome. For example, with a cost of 10 and 9 coins, it
    /// dispatches false and opens no dialog. Paid use with a count above 0 charges nothing,
    /// dispatches nothing and opens the dialog.
    /// </summary>
    void UseBrain(bool isFree) {
        // The count is read before any ClickBrain dispatch. The dialog gets both this value and
        // the live count, which differ if a listener changes the count during dispatch.
        var useBrainCount = currentProgressInfo.useBrainCount;
        var useBrainAllowed = true;


        var levelVO = GameData.GetLevelInfoByOrder(currentProgressInfo.LevelOrder);


        if (isFree) {
            if (levelVO.Clues.Length == 0) {
                useBrainAllowed = false;
                Reg.PlatformAPI.ShowToast("Can not find available clue.");
                return;
            }

            if (useBrainCount < levelVO.Clues.Length) { 
                Reg.EventDispatcher.DispatchEvent(AppEventType.ClickBrain, useBrainAllowed); 
            }
        } else {
            if(currentProgressInfo.useBrainCount == 0){
                var costCoinCount = ConfigController.GetBrainHintCoinCount(0);
                if (CurrencyManager.CoinCount >= costCoinCount)
                {
                    // The clue check comes after the coin check but before the deduction, so a
                    // level without clues shows a toast and spends no coins.
                    if (levelVO.Clues.Length == 0)
                    {
                        useBrainAllowed = false;
                        Reg.PlatformAPI.ShowToast("Can not find available clue.");
                        return;
                    }

                    // Coins are taken before the hint dialog opens, and the ClickBrain(true)
                    // dispatch follows.
                    CurrencyManager.SubCoins(costCoinCount, true);
                }
                else
                {    
                    useBrainAllowed = false;
                }
                Reg.EventDispatcher.DispatchEvent(AppEventType.ClickBrain, useBrainAllowed); 
            } 
        }

        if (useBrainAllowed) {

            var context = new HintDialogContext(levelVO.Clues, currentProgressInfo.useBrainCount, useBrainCount, "main");
            DialogManager.ShowDialog(DialogType.HintDialog, context, DialogShowOption.STACK);
        }
    }

    /// <summary>
    /// When the "is_clue_free_coin_show" preference is true, which is also its default when unset,
    /// the free-coins dialog opens. Otherwise the reward video plays if it is loaded, or a toast
    /// says it is not ready. In every branch the button ends up disabled until TryShowFreeButton
    /// turns it back on.
    /// </summary>
    private void OnFreeHintClicked()
    {
        SoundHelper.Button();
        if (CPlayerPrefs.GetBool("is_clue_free_coin_show", true))
        {
            var context = new DialogContext("game");
            DialogManager.ShowDialog(DialogType.FreeCoinsDialog, context, DialogShowOption.STACK);
            isFreeCoinRewarded = false;
        }
        else
        {
            if (AppHintRewardAd.FreeHint.IsLoadedWhenShow())
            {
                FreeCoinRewardUtil.Instance.AdjustCounterOnWatching();
                // The flag is cleared just before the video starts, so only a FreeHintRewarded
                // event during this video can set it.
                isFreeCoinRewarded = false;
                VideoController.Instance.TryLookVideo ("free_coins");
                Reg.PlatformAPI.ReportEvent("game_page", "freehint", "click_success");

                UserBehaviorUtil.TrackUserBehavior("game", "free_coins", true);
                
                FirebaseAnalyticsUtil.SendEvent("free_coin_click", string.Empty);
                
                Reg.PlatformAPI.LogFBEvent("fb_mobile_achievement_unlocked");
				
				FirebaseAnalyticsUtil.recordUserBehavior("Play_freehint");
            }
            else
            {
                Reg.PlatformAPI.ShowToast("Ads Not Ready!");
                
            }
        }
        freeHintButton.SetInteractable(false);
    }

    /// <summary>
    /// Enables the free button only when the video is loaded and UserStrategy allows the free hint.
    /// A "show" event is reported each time it is enabled, so repeated calls report repeatedly.
    /// </summary>
    public void TryShowFreeButton()
    {
        if (AppHintRewardAd.FreeHint.IsLoadedWhenShow() && UserStrategy.ShouldLoadFreeHint())
        {
            freeHintButton.SetInteractable(true);
            Reg.PlatformAPI.ReportEvent("game_page", "freehint", "show");
        }
        else
        {
            freeHintButton.SetInteractable(false);
        }
    }

    /// <summary>
    /// The event's bool payload becomes UseBrain's isFree argument.
    /// </summary>
    private void OnUseBrain(AppEvent<bool> evt)
    {
        UseBrain(evt.Data);
    }

    private void OnInputDeviceExpand(AppEvent evt)
    {
    }

    private void OnInputDeviceCollapse(AppEvent evt)
    {
    }

    /// <summary>
    /// Sends the id of the current level, looked up from its order, to the platform's ask-friend
    /// call.
    /// </summary>
    private void AskFriend()
    {
        Reg.PlatformAPI.AskFriend(GameData.GetLevelIdByOrder(GameData.CurrentLevel).ToString());
        Reg.PlatformAPI.ReportEvent("game_page", "askFriend", string.Empty);
        FirebaseAnalyticsUtil.recordUserBehavior("Play_ask_friend");
    }

    /// <summary>
    /// A coroutine that captures the whole screen after a 0.2 s delay and saves it under the level
    /// number. It shares the saved image, or shares the app instead when saving fails.
    /// </summary>
    private IEnumerator Screenshot()
    {
        yield return new WaitForSeconds(0.2f);

        // ReadPixels reads the active render target. Waiting for the end of the frame means the
        // finished frame, UI included, is what gets copied.
        yield return new WaitForEndOfFrame();

        texture = new Texture2D(screenshotWidth, screenshotHeight, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(0, 0, screenshotWidth, screenshotHeight), 0, 0, false);

        yield return new WaitForSeconds(0.8f);

        // Apply pushes the pixels read earlier into the texture before it is encoded.
        texture.Apply();

        yield return null;

        var name = string.Format("level_{0}.png", GameData.CurrentLevel);

        //save to file
        var path = Path.Combine(screenshotPath, name);

        var img = texture.EncodeToJPG();

        yield return null;

        var isSuccess = FileUtil.SaveBin(path, img);

        if (isSuccess)
        {
            Reg.PlatformAPI.ShareImg(path);
        }
        else
        {
            Reg.PlatformAPI.ShareApp();
        }
    }

    private void OnFreeHintLoaded(AppEvent evt)
    {
        Reg.PlatformAPI.PrintLog("OnFreeHintLoaded");
        TryShowFreeButton();
    }

    /// <summary>
    /// Only records the reward. The dialog waits for the video to close.
    /// </summary>
    private void OnFreeHintRewarded(AppEvent evt)
    {
        isFreeCoinRewarded = true;
    }

    private void OnFreeHintClosed(AppEvent evt)
    {
        if (isFreeCoinRewarded)
        {
            isFreeCoinRewarded = false;
            // The claim dialog shows the amount FreeCoinRewardUtil reports, tagged as a video
            // reward.
            DialogManager.ShowDialog(DialogType.FreeCoinsClamDialog, new FreeCoinsClamDialogContext()
                { coins = FreeCoinRewardUtil.Instance.GetRewardNum() , type=FreeCoinsType.VideoReward}, DialogShowOption.STACK);
            isFreeCoinRewarded = false;
        }
    }

}
