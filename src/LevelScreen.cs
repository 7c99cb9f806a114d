/*
 * Starts the level's HUD on a fresh progress record, listens by method name for ClickBrain, and
 * loads the free hint's video only from level 3; OnDestroy undoes the HUD and the listener.
 */
using UnityEngine;

/// <summary>
/// The level screen: starts the HUD on the current level and counts the hints that it opens.
/// </summary>
public class LevelScreen : MonoBehaviour
{
    [SerializeField] private GameHUD hud;

    private LevelProgressInfo progressInfo;

    public void Start()
    {
        progressInfo = new LevelProgressInfo { LevelOrder = GameData.CurrentLevel };
        Reg.EventDispatcher.AddEventListener(AppEventType.ClickBrain, "OnClickBrain", this, false);

        hud.Initialize();
        hud.SetData(progressInfo);
        hud.StartAnimation(true);

        if (UserStrategy.ShouldLoadFreeHint())
        {
            AppHintRewardAd.FreeHint.Load();
        }
    }

    public void OnDestroy()
    {
        hud.Dispose();
        Reg.EventDispatcher.RemoveEventListener(AppEventType.ClickBrain, "OnClickBrain", this, false);
    }

    /// <summary>
    /// The dispatcher finds this private method through its name string, so renaming it means
    /// changing the strings in Start and OnDestroy too.
    /// </summary>
    private void OnClickBrain(AppEvent<bool> evt)
    {
        if (evt.Data)
        {
            progressInfo.useBrainCount++;
        }
        hud.CheckBrain(progressInfo);
    }
}
