// Stand-in for DOTween (tweening library): DOTween, Tween/Tweener, eases, loops and the per-frame update that moves them.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions { }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear = 1, InSine, OutSine, InOutSine, OutQuad, OutExpo, InBack, OutBack, OutElastic }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, LocalAxisAdd }

    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, waited, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = DOTween.defaultEaseType;
        internal bool relative, isFrom, started, active = true;
        internal TweenCallback onComplete;

        internal abstract void Startup();
        internal abstract void Goto(int loop, float t);

        // One frame: the delay runs first; the start value is read when the tween starts.
        internal void Update(float dt)
        {
            if (target is UnityEngine.Object o && o == null) { active = false; return; }
            if (!started)
            {
                waited += dt;
                if (waited < delay) return;
                dt = waited - delay;
                started = true;
                Startup();
            }
            elapsed += dt;
            if (duration <= 0 || (loops > 0 && elapsed >= duration * loops)) { Finish(); return; }
            int loop = (int)(elapsed / duration);
            Goto(loop, elapsed / duration - loop);
        }

        internal void Finish()
        {
            if (!started) { started = true; Startup(); }
            Goto(Math.Max(loops - 1, 0), 1);
            active = false;
            onComplete?.Invoke();
        }

        internal static float Evaluate(Ease ease, float t)
        {
            const float c1 = 1.70158f, c3 = c1 + 1, c4 = 2 * MathF.PI / 3;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - MathF.Cos(t * MathF.PI / 2);
                case Ease.OutSine: return MathF.Sin(t * MathF.PI / 2);
                case Ease.InOutSine: return -(MathF.Cos(MathF.PI * t) - 1) / 2;
                case Ease.OutExpo: return t == 1 ? 1 : 1 - MathF.Pow(2, -10 * t);
                case Ease.InBack: return c3 * t * t * t - c1 * t * t;
                case Ease.OutBack: return 1 + c3 * MathF.Pow(t - 1, 3) + c1 * MathF.Pow(t - 1, 2);
                case Ease.OutElastic: return t == 0 || t == 1 ? t : MathF.Pow(2, -10 * t) * MathF.Sin((t * 10 - 0.75f) * c4) + 1;
                default: return 1 - (1 - t) * (1 - t); // OutQuad, DOTween's default
            }
        }
    }

    public abstract class Tweener : Tween { }

    // A tween of one value of type T through its getter and setter.
    internal sealed class Tweener<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T, T> add;
        internal Func<T, T, T> adjustEnd;
        readonly T endValue;
        T start, end;

        internal Tweener(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            this.target = target; this.getter = getter; this.setter = setter; this.endValue = endValue;
            this.duration = duration; this.lerp = lerp; this.add = add;
        }

        internal override void Startup()
        {
            T cur = getter();
            T other = relative ? add(cur, endValue) : endValue;
            if (isFrom) { start = other; end = cur; }
            else { start = cur; end = other; }
            if (adjustEnd != null) end = adjustEnd(start, end);
        }

        // t is the position inside loop number `loop`, 0..1; Yoyo plays odd loops backwards.
        internal override void Goto(int loop, float t)
        {
            bool back = loopType == LoopType.Yoyo && loop % 2 == 1;
            float e = Evaluate(ease, back ? 1 - t : t);
            setter(lerp(start, end, e));
        }
    }

    public class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        public static Ease defaultEaseType = Ease.OutQuad;

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) => Float(null, getter, setter, endValue, duration);
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) =>
            Add(new Tweener<int>(null, getter, setter, endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * (double)t), (a, b) => a + b));
        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) => ColorTo(null, getter, setter, endValue, duration);

        // Kills the tweens whose target is that object; complete = jump to their end first.
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (t.active && ReferenceEquals(t.target, targetOrId)) { t.Kill(complete); n++; }
            return n;
        }

        public static int KillAll(bool complete = false)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (t.active) { t.Kill(complete); n++; }
            tweens.Clear();
            return n;
        }

        // Called by the engine once a frame, after coroutines; tweens made during this pass start on the next one.
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active) continue;
                try { t.Update(deltaTime); }
                catch (Exception e) { t.active = false; Debug.LogError("DOTween: a tween or its callback failed and was killed: " + e); }
            }
            tweens.RemoveAll(t => !t.active);
        }

        internal static Tweener Add(Tweener t) { tweens.Add(t); return t; }

        internal static Tweener Float(object target, DOGetter<float> g, DOSetter<float> s, float end, float duration) =>
            Add(new Tweener<float>(target, g, s, end, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b));

        internal static Tweener ColorTo(object target, DOGetter<Color> g, DOSetter<Color> s, Color end, float duration) =>
            Add(new Tweener<Color>(target, g, s, end, duration,
                (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t),
                (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a)));

        internal static Tweener Vec2(object target, DOGetter<Vector2> g, DOSetter<Vector2> s, Vector2 end, float duration) =>
            Add(new Tweener<Vector2>(target, g, s, end, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b));

        internal static Tweener Vec3(object target, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float duration) =>
            Add(new Tweener<Vector3>(target, g, s, end, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b));
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops < 0 ? -1 : Math.Max(loops, 1); t.loopType = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        // From: the tween goes from the given value to the current one.
        public static T From<T>(this T t) where T : Tweener { t.isFrom = true; return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.Finish();
            t.active = false;
        }
    }
}
