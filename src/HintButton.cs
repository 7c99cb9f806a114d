/*
 * Exposes a button so GameHUD can switch it on and off.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;


public class HintButton : MonoBehaviour
{
    public Button MyButton;

    public void SetInteractable(bool interactable)
    {
        MyButton.interactable = interactable;
    }
}
