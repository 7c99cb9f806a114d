// Stand-in for DOTween (DG.Tweening): only what the project calls, with no frames. The host's
// DOTween.CompleteAll() sets each running tween's end value; a sequence completes its steps in the
// order of their end times, then calls OnComplete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum PathType { Linear }

    public enum PathMode { Full3D }

    public enum RotateMode { Fast }

    public static class DOTween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        public static Sequence Sequence() => new Sequence();

        public static void CompleteAll()
        {
            var tweens = running.ToList();
            running.Clear();
            tweens.ForEach(tween => tween.Complete());
        }
    }

    public class Tween
    {
        internal float delay, duration;
        private readonly Action setEndValue;
        private TweenCallback onComplete;

        internal Tween(float duration, Action setEndValue)
        {
            this.duration = duration;
            this.setEndValue = setEndValue;
            DOTween.running.Add(this);
        }

        /// <summary>
        /// The delay only shifts a step's end inside a sequence; nothing waits here, where DOTween
        /// holds a tween back that long.
        /// </summary>
        public Tween SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal virtual void Complete()
        {
            setEndValue?.Invoke();
            onComplete?.Invoke();
        }
    }

    public class Sequence : Tween
    {
        private readonly List<(float end, Tween tween)> steps = new();
        private float lastStart;

        internal Sequence() : base(0f, null) { }

        public Sequence Append(Tween tween) => Insert(duration, tween);
        public Sequence Join(Tween tween) => Insert(lastStart, tween);
        public Sequence AppendCallback(TweenCallback callback) => Append(new Tween(0f, () => callback()));

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        // A tween added to a sequence runs only as part of it.
        public Sequence Insert(float atPosition, Tween tween)
        {
            DOTween.running.Remove(tween);
            lastStart = atPosition;
            var end = atPosition + tween.delay + tween.duration;
            steps.Add((end, tween));
            duration = Math.Max(duration, end);
            return this;
        }

        internal override void Complete()
        {
            steps.OrderBy(step => step.end).ToList().ForEach(step => step.tween.Complete());
            base.Complete();
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Completing puts the target only at the path's last point; DOTween moves it through every
        /// point.
        /// </summary>
        public static Tween DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution) =>
            new Tween(duration, () => target.position = path[path.Length - 1]);

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tween(duration, () => target.localScale = endValue);

        public static Tween DOBlendableLocalRotateBy(this Transform target, Vector3 byValue, float duration, RotateMode mode) =>
            new Tween(duration, () => target.localEulerAngles += byValue);

        // No parents here, so local and world positions are one.
        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping) =>
            new Tween(duration, () => target.position = new Vector3(endValue, target.position.y, target.position.z));

        public static Tween DOFade(this CanvasGroup target, float endValue, float duration) =>
            new Tween(duration, () => target.alpha = endValue);
    }
}
