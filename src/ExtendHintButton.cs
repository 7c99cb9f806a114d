/*
 * A holder whose only state is the Button that takes the clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtendHintButton : MonoBehaviour
{
    public Button BrainHintButton;
}
