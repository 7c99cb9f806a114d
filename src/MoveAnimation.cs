using DG.Tweening;
using UnityEngine;

/// <summary>
/// Slides a hint button out along x and back. Its place in the layout is read the first time
/// either is called.
/// </summary>
public class MoveAnimation : MonoBehaviour
{
    [SerializeField] private float offsetX = 300f;

    private float? layoutX;

    public void Show()
    {
        transform.DOLocalMoveX(GetLayoutX(), 0.3f, false);
    }

    public void Dismiss(TweenCallback callback)
    {
        var tween = transform.DOLocalMoveX(GetLayoutX() + offsetX, 0.3f, false);
        if (null != callback)
        {
            tween.OnComplete(callback);
        }
    }

    private float GetLayoutX()
    {
        if (layoutX == null)
        {
            layoutX = transform.position.x;
        }
        return layoutX.Value;
    }
}
