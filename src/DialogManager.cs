/*
 * Records the dialogs shown: ShowDialog adds each dialog's type and context to one list, and
 * OpenDialogs lets callers read it without changing it. Each context type carries what its dialog
 * needs: a hint dialog its clues and hint counts, a coins claim its coins and type, any other just
 * its From.
 */
using System.Collections.Generic;

public enum DialogType
{
    PauseDialog, SettingsDialog, ShopDialog, HintDialog, FreeCoinsDialog, FreeCoinsClamDialog
}

public enum DialogShowOption
{
    STACK
}

public enum FreeCoinsType
{
    VideoReward
}

public class DialogContext
{
    public string From;

    public DialogContext(string from)
    {
        From = from;
    }
}

public class HintDialogContext : DialogContext
{
    public string[] Clues;
    public int UseBrainCount;
    public int OldUseBrainCount;

    public HintDialogContext(string[] clues, int useBrainCount, int oldUseBrainCount, string from) : base(from)
    {
        Clues = clues;
        UseBrainCount = useBrainCount;
        OldUseBrainCount = oldUseBrainCount;
    }
}

public class FreeCoinsClamDialogContext : DialogContext
{
    public int coins;
    public FreeCoinsType type;

    /// <summary>
    /// A claim context starts with an empty From; coins and type are set by field after
    /// construction.
    /// </summary>
    public FreeCoinsClamDialogContext() : base(string.Empty)
    {
    }
}

/// <summary>
/// Keeps the open dialogs, the top one last, each with its context.
/// </summary>
public static class DialogManager
{
    /// <summary>
    /// Static, so one list is shared by every caller for the whole run.
    /// </summary>
    private static readonly List<(DialogType Type, DialogContext Context)> openDialogs = new();

    public static IReadOnlyList<(DialogType Type, DialogContext Context)> OpenDialogs
    {
        get { return openDialogs; }
    }

    // STACK, the only option, opens the dialog on top of those open.
    public static void ShowDialog(DialogType type, DialogContext context, DialogShowOption option)
    {
        openDialogs.Add((type, context));
    }
}
