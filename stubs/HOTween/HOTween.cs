// Stand-in for HOTween: tweens named fields or properties of any object by reflection, advanced by the engine's frame loop.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween.Core
{
    public static class TweenDelegate
    {
        public delegate void TweenCallback();
    }
}

namespace Holoville.HOTween
{
    /// <summary>
    /// Only three ease types exist here; HOTween itself offers many more, including the In and
    /// InOut forms of each curve.
    /// </summary>
    public enum EaseType
    {
        Linear,
        EaseOutQuad,
        EaseOutExpo
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        YoyoInverse
    }

    public enum UpdateType
    {
        Update
    }

    public class TweenParms
    {
        internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
        internal EaseType ease = EaseType.EaseOutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal float delay;
        internal TweenDelegate.TweenCallback onComplete;

        public TweenParms Prop(string propName, object endVal)
        {
            props.Add(new KeyValuePair<string, object>(propName, endVal));
            return this;
        }

        public TweenParms Ease(EaseType easeType)
        {
            ease = easeType;
            return this;
        }

        public TweenParms Loops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        public TweenParms Delay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public TweenParms OnComplete(TweenDelegate.TweenCallback function)
        {
            onComplete = function;
            return this;
        }

        // Update (scaled time) is the only kind used, and the default.
        public TweenParms UpdateType(UpdateType updateType)
        {
            return this;
        }
    }

    public static class HOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        static HOTween()
        {
            Engine.OnReset += Kill;
        }

        /// <summary>
        /// Returns nothing here, whereas HOTween.To returns the Tweener it creates.
        /// </summary>
        public static void To(object target, float duration, TweenParms parms)
        {
            Tweener t = new Tweener(target, duration, parms);
            tweens.Add(t);
            Engine.AddTicker(t.Tick);
        }

        /// <summary>
        /// Both Kill overloads return nothing here, whereas HOTween's return how many tweens they
        /// killed.
        /// </summary>
        public static void Kill()
        {
            foreach (Tweener t in tweens)
            {
                t.killed = true;
            }
            tweens.Clear();
        }

        public static void Kill(object target)
        {
            foreach (Tweener t in tweens)
            {
                t.killed |= t.target == target;
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    internal class Tweener
    {
        internal readonly object target;
        internal bool killed;
        readonly float duration;
        readonly TweenParms p;
        float waited;
        float elapsed;
        List<Action<float>> appliers;

        internal Tweener(object target, float duration, TweenParms p)
        {
            this.target = target;
            this.duration = duration;
            this.p = p;
        }

        void Apply(float e)
        {
            foreach (Action<float> a in appliers)
            {
                a(e);
            }
        }

        internal bool Tick()
        {
            if (killed || target is UnityEngine.Object o && o == null)
            {
                HOTween.tweens.Remove(this);
                return false;
            }
            float dt = Time.deltaTime;
            if (waited < p.delay)
            {
                waited += dt;
                if (waited < p.delay)
                {
                    return true;
                }
                dt = waited - p.delay;
            }
            if (appliers == null)
            {
                appliers = p.props.ConvertAll(Begin);
            }
            elapsed += dt;
            bool yoyo = p.loopType != LoopType.Restart;
            if (p.loops >= 0 && elapsed >= duration * p.loops)
            {
                Apply(yoyo && p.loops % 2 == 0 ? 0f : 1f);
                HOTween.tweens.Remove(this);
                if (p.onComplete != null)
                {
                    p.onComplete();
                }
                return false;
            }
            int loop = (int)(elapsed / duration);
            float q = elapsed / duration - loop;
            if (yoyo && loop % 2 == 1)
            {
                Apply(p.loopType == LoopType.Yoyo ? Ease(1 - q) : 1 - Ease(q));
            }
            else
            {
                Apply(Ease(q));
            }
            return true;
        }

        float Ease(float q)
        {
            return p.ease == EaseType.Linear ? q : p.ease == EaseType.EaseOutExpo ? 1 - (float)Math.Pow(2, -10 * q) : q * (2 - q);
        }

        Action<float> Begin(KeyValuePair<string, object> prop)
        {
            Type type = null;
            Func<object> get = null;
            Action<object> set = null;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            for (Type t = target.GetType(); get == null; t = t.BaseType)
            {
                PropertyInfo pi = t.GetProperty(prop.Key, flags);
                FieldInfo fi = t.GetField(prop.Key, flags);
                if (pi != null)
                {
                    type = pi.PropertyType;
                    get = () => pi.GetValue(target);
                    set = v => pi.SetValue(target, v);
                }
                else if (fi != null)
                {
                    type = fi.FieldType;
                    get = () => fi.GetValue(target);
                    set = v => fi.SetValue(target, v);
                }
            }
            object from = get();
            object to = prop.Value;
            if (type == typeof(float))
            {
                float a = (float)from, b = Convert.ToSingle(to);
                return e => set(e == 1f ? b : a + (b - a) * e);
            }
            if (type == typeof(int))
            {
                int a = (int)from, b = Convert.ToInt32(to);
                return e => set(e == 1f ? b : (int)Math.Round(a + (b - a) * e));
            }
            if (type == typeof(Vector2))
            {
                Vector2 a = (Vector2)from, b = (Vector2)to;
                return e => set(e == 1f ? b : new Vector2(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e));
            }
            if (type == typeof(Vector3))
            {
                Vector3 a = (Vector3)from, b = (Vector3)to;
                return e => set(e == 1f ? b : a + (b - a) * e);
            }
            if (type == typeof(Color))
            {
                Color a = (Color)from, b = (Color)to;
                return e => set(e == 1f ? b : new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e));
            }
            // Any member type not matched above is cast to string here, so tweening a Quaternion,
            // Rect or other type throws, whereas HOTween tweens those through its plugins.
            string s = (string)to;
            return e => set(s.Substring(0, (int)(e * s.Length + 0.5f)));
        }
    }
}
