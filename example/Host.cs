// The engine's scene loader and inspector, for the example and the tests: builds the level screen
// and the other parts as their scenes and prefabs would.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Instance fields of any access, so private serialized fields can be filled. Through a derived
    /// type, GetField finds the base's public and protected fields but not its private ones.
    /// </summary>
    private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// A wrong field name makes GetField return null and this throw NullReferenceException.
    /// </summary>
    public static void Set(object target, string field, object value) => target.GetType().GetField(field, Fields).SetValue(target, value);

    // Reads a serialized field, or a dotted path of them.
    public static T Get<T>(object target, string path)
    {
        // Each segment reads from the value the previous one gave: "hud.askButton" reads
        // level.hud, then that GameHUD's askButton. A null midway throws at the next GetType.
        foreach (var field in path.Split('.'))
        {
            target = target.GetType().GetField(field, Fields).GetValue(target);
        }
        return (T)target;
    }

    // A part on its own object, in the target's field of that name.
    public static T Part<T>(object target, string field) where T : Component, new()
    {
        var part = Add<T>(field);
        Set(target, field, part);
        return part;
    }

    /// <summary>
    /// Runs the click listeners directly; interactable is not checked on this path.
    /// </summary>
    public static void Click(LevelScreen level, string button) => Get<Button>(level, "hud." + button).onClick.Invoke();

    public static LevelScreen BuildLevel(int levelOrder)
    {
        // CurrentLevel is static, so this also sets what UserStrategy.ShouldLoadFreeHint judges.
        GameData.CurrentLevel = levelOrder;
        var hud = Add<GameHUD>("GameHUD");
        foreach (var field in new[] { "pauseButton", "shopButton", "askButton" })
        {
            Part<Button>(hud, field);
        }
        // The hint holders keep their Button in a field, so it goes on the holder's own object and
        // paths reach it through that field.
        var extend = Part<ExtendHintButton>(hud, "extendHintButton");
        extend.BrainHintButton = extend.gameObject.AddComponent<Button>();
        var free = Part<HintButton>(hud, "freeHintButton");
        free.MyButton = free.gameObject.AddComponent<Button>();
        // MoveAnimation reads its layout x on the first Show or Dismiss, so 900 is where these
        // buttons rest; Dismiss slides to 900 plus offsetX, 1200 with the default 300.
        foreach (var button in new Component[] { extend, free })
        {
            button.gameObject.AddComponent<MoveAnimation>();
            button.transform.position = new Vector3(900, 500, 0);
        }
        Part<Text>(hud, "brainCostText");
        Part<Text>(hud, "missionText");
        Part<Image>(hud, "brainIcon");
        Part<HintWarnAnimation>(hud, "hintWarnAnimation");
        // The screen shares the HUD's object; its hud field is where every "hud." path in Get,
        // Click and Show starts.
        var level = hud.gameObject.AddComponent<LevelScreen>();
        Set(level, "hud", hud);
        return level;
    }

    public static string Show(LevelScreen level)
    {
        // The first arm wins, so an inactive part reads "hidden" whatever its type; any component
        // but Button and Text reads "shown".
        string Shown(string path) => Get<Component>(level, "hud." + path) switch
        {
            { gameObject.activeSelf: false } => "hidden",
            Button button => (button.interactable ? "enabled" : "disabled") + " at x " + button.transform.position.x,
            Text text => "'" + text.text + "'",
            _ => "shown",
        };
        // Each dialog prints its type, then fields chosen by its context's type; any other context
        // prints just its From.
        var dialogs = DialogManager.OpenDialogs.Select(dialog => dialog.Type + dialog.Context switch
        {
            HintDialogContext hint => $"({hint.From}, hints {hint.UseBrainCount}, were {hint.OldUseBrainCount})",
            FreeCoinsClamDialogContext claim => $"({claim.coins} coins, {claim.type})",
            var context => $"({context.From})",
        });
        return $"  {Shown("missionText")} | ask {Shown("askButton")} | hint {Shown("extendHintButton.BrainHintButton")}, cost {Shown("brainCostText")}"
            + $", brain icon {Shown("brainIcon")} | free hint {Shown("freeHintButton.MyButton")} | coins {CurrencyManager.CoinCount}\n  dialogs: {string.Join(", ", dialogs)}";
    }

    public static HintAnim BuildHintAnim()
    {
        var hintAnim = Add<HintAnim>("HintAnim");
        hintAnim.MyTransform = hintAnim.GetComponent<RectTransform>();
        Set(hintAnim, "containerTransform", hintAnim.MyTransform);
        Part<CanvasGroup>(hintAnim, "canvasGroup");
        Part<Image>(hintAnim, "bgImage");
        return hintAnim;
    }

    public static HintItem BuildHintItem()
    {
        var item = Add<HintItem>("HintItem");
        item.MyTransform = item.GetComponent<RectTransform>();
        foreach (var field in new[] { "titleText", "clueText", "costCoinsText" })
        {
            Part<Text>(item, field);
        }
        // A plain object, not a component; Program reads its transform for the cover's x.
        Set(item, "lockedObject", new GameObject("Cover"));
        Part<Button>(item, "unlockButton");
        return item;
    }

    // Its content is an inactive prefab whose TriggerElement shows its image.
    public static ImageElementCopier BuildImageCopier()
    {
        // Inactive like a prefab asset, so GameObject.Find skips it and only active copies can be
        // found.
        var content = new GameObject("Content");
        // The Image sits on the content itself, so Instantiate points each copy's TriggerElement
        // at that copy's Image.
        content.AddComponent<TriggerElement>().image = content.AddComponent<Image>();
        content.SetActive(false);
        var copier = Add<ImageElementCopier>("ImageCopier");
        Set(copier, "contentPrefab", content);
        Set(copier, "sprite", new Sprite { rect = new Rect(0, 0, 64, 32) });
        return copier;
    }

    public static InputDevice BuildInputDevice()
    {
        // Named "Key" and inactive, so the only active "Key(Clone)" Program can find is a copy.
        var content = new GameObject("Key");
        content.SetActive(false);
        var device = Add<InputDevice>("InputDevice");
        Set(device, "contentPrefab", content);
        var endTarget = new GameObject("EndTarget").transform;
        endTarget.position = new Vector3(1, 2, 0);
        Set(device, "endTarget", endTarget);
        Part<Door>(device, "targetDoor");
        return device;
    }
}
