/*
 * Holds the Image to show; the copier sets it on its content.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriggerElement : MonoBehaviour
{
    public Image image;
}
