// Stand-in for DOTween: transform, image-alpha and delayed-call tweens advanced by the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutQuad,
        OutElastic
    }

    public class Tween
    {
        readonly object target;
        readonly float duration;
        readonly Func<Action<float>> begin;
        Action<float> apply;
        Ease ease = Ease.OutQuad;
        bool unscaled;
        float delay;
        float elapsed;
        TweenCallback onComplete;
        internal bool killed;

        internal Tween(object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tween SetUpdate(bool isIndependentUpdate)
        {
            unscaled = isIndependentUpdate;
            return this;
        }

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

        /// <summary>
        /// Kill is internal here, so game code cannot end a tween early, unlike DOTween's public
        /// Kill.
        /// </summary>
        internal void Kill()
        {
            killed = true;
            DOTween.tweens.Remove(this);
        }

        internal bool Tick()
        {
            if (killed || target is UnityEngine.Object o && o == null)
            {
                Kill();
                return false;
            }
            float dt = unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            if (delay > 0)
            {
                delay -= dt;
                if (delay > 0)
                {
                    return true;
                }
                dt = -delay;
            }
            if (apply == null)
            {
                apply = begin();
            }
            elapsed += dt;
            if (elapsed < duration)
            {
                float p = elapsed / duration;
                apply(ease == Ease.Linear ? p : ease == Ease.OutElastic
                    ? (float)(Math.Pow(2, -10 * p) * Math.Sin((p * 10 - 0.75) * (2 * Math.PI / 3)) + 1) : p * (2 - p));
                return true;
            }
            apply(1f);
            Kill();
            if (onComplete != null)
            {
                onComplete();
            }
            return false;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Engine.OnReset += Clear;
        }

        public static void Clear()
        {
            foreach (Tween t in tweens)
            {
                t.killed = true;
            }
            tweens.Clear();
        }

        internal static Tween Add(object target, float duration, Func<Action<float>> begin)
        {
            Tween t = new Tween(target, duration, begin);
            tweens.Add(t);
            Engine.AddTicker(t.Tick);
            return t;
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback)
        {
            // Runs on real time, so it still fires while the game's time scale is 0.
            return DOTween.Add(null, delay, () => e => { }).SetEase(Ease.Linear).SetUpdate(true).OnComplete(callback);
        }
    }

    public static class ShortcutExtensions
    {
        static readonly System.Random random = new System.Random();

        static Vector3 Lerp(Vector3 a, Vector3 b, float e)
        {
            return e == 1f ? b : a + (b - a) * e;
        }

        static float Angle(float d)
        {
            d %= 360f;
            return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
        }

        public static Tween DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.Add(t, duration, () =>
            {
                Vector3 from = t.position;
                return e => t.position = Lerp(from, endValue, e);
            });
        }

        public static Tween DORotate(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.Add(t, duration, () =>
            {
                Vector3 from = t.eulerAngles;
                Vector3 to = from + new Vector3(Angle(endValue.x - from.x), Angle(endValue.y - from.y), Angle(endValue.z - from.z));
                return e => t.eulerAngles = e == 1f ? endValue : Lerp(from, to, e);
            });
        }

        public static Tween DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.Add(t, duration, () =>
            {
                Vector3 from = t.localScale;
                return e => t.localScale = Lerp(from, endValue, e);
            });
        }

        /// <summary>
        /// randomness is ignored here; in DOTween it bounds the random angle between shake
        /// directions.
        /// </summary>
        public static Tween DOShakePosition(this Transform t, float duration, float strength = 3, int vibrato = 10, float randomness = 90, bool snapping = false)
        {
            return DOTween.Add(t, duration, () =>
            {
                Vector3 from = t.localPosition;
                Vector3 offset = Vector3.zero;
                int step = -1;
                return e =>
                {
                    int s = (int)(e * duration * vibrato);
                    if (s != step)
                    {
                        step = s;
                        float r = strength * (1 - e);
                        offset = new Vector3((float)(random.NextDouble() * 2 - 1) * r, (float)(random.NextDouble() * 2 - 1) * r, (float)(random.NextDouble() * 2 - 1) * r);
                        if (snapping)
                        {
                            offset = new Vector3((float)Math.Round(offset.x), (float)Math.Round(offset.y), (float)Math.Round(offset.z));
                        }
                    }
                    t.localPosition = e == 1f ? from : from + offset;
                };
            });
        }

        public static Tween DOFade(this Image image, float endValue, float duration)
        {
            return DOTween.Add(image, duration, () =>
            {
                float from = image.color.a;
                return e =>
                {
                    Color c = image.color;
                    c.a = e == 1f ? endValue : from + (endValue - from) * e;
                    image.color = c;
                };
            });
        }
    }
}
