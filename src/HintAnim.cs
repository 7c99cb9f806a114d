/*
 * Plays a one-shot flight for a hint marker and then destroys its own GameObject. The container
 * follows a curve arched above the midpoint between the two positions while fading in, and it
 * spins a full turn during the flight. It then pulses larger and settles back while dimming
 * slightly.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HintAnim : MonoBehaviour {

    public RectTransform MyTransform;

    [SerializeField] protected RectTransform containerTransform;

	[SerializeField] protected CanvasGroup  canvasGroup;
    [SerializeField] protected Image bgImage;

	protected Sequence tweener;


	public void StartWith(Vector3 fromPosition, Vector3 toPosition, TweenCallback callback = null)
    {
        // The middle control point lifts the curve 1.5 world units above the straight line. For
        // example, from (0,0,0) to (4,0,0) it passes through (2,1.5,0).
        var middlePosition = (fromPosition + toPosition) * 0.5f;
        //control points

        var controlPoints = new Vector3[]
        {
            fromPosition,
            middlePosition + Vector3.up * 1.5f,
            toPosition
        };

        var pathPoints = PathGenerator.GetSmoothPoints(controlPoints, 20);


        // Alpha and position are set before the tween starts, so the first frame does not show the
        // marker at its old place.
        canvasGroup.alpha = 0f;

        containerTransform.position = fromPosition;

        //rectangle move from to to
		tweener = DOTween.Sequence();

		tweener.Append(containerTransform.DOPath(pathPoints.ToArray(), 0.5f, PathType.Linear, PathMode.Full3D, 10));

		// The fade starts at 0.1 s and reaches 0.8 at 0.5 s, together with the end of the path.
		tweener.Join(canvasGroup.DOFade(0.8f, 0.4f).SetDelay(0.1f));

		if (null != callback)
        {
			// The callback fires at 0.5 s, on arrival at toPosition, before the pulse.
			tweener.AppendCallback(callback);
        }

		tweener.Append(containerTransform.DOScale(new Vector3(1.25f, 1.25f, 1f), 0.15f));

        var spin = DOTween.Sequence();
		spin.Append(containerTransform.DOBlendableLocalRotateBy(Vector3.forward * 135, 0.2f, RotateMode.Fast));
        spin.Append(containerTransform.DOBlendableLocalRotateBy(Vector3.forward * 135, 0.2f, RotateMode.Fast));
        spin.Append(containerTransform.DOBlendableLocalRotateBy(Vector3.forward * 90, 0.15f, RotateMode.Fast));

		// The spin is inserted at time 0. It turns 135+135+90 = 360 degrees in 0.55 s, inside the
		// 0.65 s the path and scale-up take, so the sequence does not get longer.
		tweener.Insert(0, spin);

		tweener.Append(containerTransform.DOScale(Vector3.one, 0.1f));

		tweener.Join(canvasGroup.DOFade(0.6f, 0.1f));

		// The sequence completes at 0.75 s, and the object destroys itself then.
		tweener.OnComplete(() =>
            {
                Destroy(gameObject);
            });
    }
}
