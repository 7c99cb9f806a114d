/*
 * An empty behaviour; the HUD holds one in its hintWarnAnimation field.
 */
using UnityEngine;

public class HintWarnAnimation : MonoBehaviour
{
}
