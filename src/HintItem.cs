/*
 * Shows one hint entry: a title, the clue text, and a locked cover with an unlock button and coin
 * cost. SetData fills it, and then either SetLockState or LockState shows the unlock state.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HintItem : MonoBehaviour {

    public RectTransform MyTransform;

    [SerializeField] private Text  titleText;
    [SerializeField] private Text  clueText;
    [SerializeField] private GameObject lockedObject;
    [SerializeField] private Button unlockButton;
    [SerializeField] private Text costCoinsText;

    private Sequence tweener;

    public int CostCoins { get; private set; }


    /// <summary>
    /// An index past the end of messages leaves every field unchanged. A lone message is titled
    /// "HINT"; otherwise index 1 becomes "HINT 2". The cost comes from the same lookup GameHUD
    /// uses, keyed by index.
    /// </summary>
    public void SetData(int index, string[] messages)
    {
        if (index >= messages.Length)
        {
            return;
        }

        CostCoins = ConfigController.GetBrainHintCoinCount(index);

        titleText.text  = messages.Length == 1 ? "HINT" : string.Format("HINT {0}", index + 1);
        clueText.text   = messages[index];
        costCoinsText.text = string.Format("{0}", CostCoins);
    }

    /// <summary>
    /// The unlocked path hides the unlock button and shows the clue at once. After time plus 0.3 s,
    /// it slides the cover along local x to Reg.ScreenSize.x over 1.5 s. The locked path shows the
    /// cover without animation.
    /// </summary>
    public void SetLockState(bool isUnlocked, float time = 0f)
    {
        tweener = DOTween.Sequence();

        if (isUnlocked)
        {
            unlockButton.gameObject.SetActive(false);

            tweener.AppendInterval(time);
            
            tweener.AppendInterval(0.3f);

            tweener.Append(lockedObject.transform.DOLocalMoveX(Reg.ScreenSize.x, 1.5f, false));
            clueText.gameObject.SetActive(true);
        }
        else
        {
            lockedObject.SetActive(true);
            clueText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The same states as SetLockState, applied at once with no tween.
    /// </summary>
    public void LockState(bool isUnlocked)
    {
        if (isUnlocked)
        {
            lockedObject.SetActive(false);
            clueText.gameObject.SetActive(true);
        }
        else
        {
            lockedObject.SetActive(true);
            clueText.gameObject.SetActive(false);
        }
    }

    public void RegisterCallback(UnityEngine.Events.UnityAction callback)
    {
        unlockButton.onClick.AddListener(callback);
    }

    /// <summary>
    /// Removes every listener on the unlock button, including ones added elsewhere.
    /// </summary>
    public void UnRegisterCallback()
    {
        unlockButton.onClick.RemoveAllListeners();
    }

}
