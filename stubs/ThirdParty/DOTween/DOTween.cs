// Plain stand-in for the DOTween asset (DG.Tweening), written from the game's callers.
// Tweens are plain objects driven by DOTween.ManualUpdate(deltaTime, unscaledDeltaTime),
// which the host player calls once per frame.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    /// <summary>
    /// This stub's Ease has no Elastic or Flash curves, unlike DOTween's Ease, which also offers
    /// InElastic, OutElastic, InOutElastic, Flash, InFlash, OutFlash and InOutFlash.
    /// </summary>
    public enum Ease
    {
        Unset, Linear,
        InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
        InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce,
    }

    /// <summary>
    /// Only Restart and Yoyo exist in this stub, unlike DOTween, whose LoopType also has
    /// Incremental, which adds each loop's change onto the last.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// Only Fast and FastBeyond360 exist in this stub, unlike DOTween, whose RotateMode also has
    /// WorldAxisAdd and LocalAxisAdd.
    /// </summary>
    public enum RotateMode { Fast, FastBeyond360 }

    public delegate void TweenCallback();

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        /// <summary>Advances every playing tween; the host calls this once per frame.</summary>
        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            // In this stub, ManualUpdate steps every live tween that is not nested in a sequence,
            // whatever its update type, and applies no global or per-tween time scale. DOTween
            // differs on both points: ManualUpdate there advances only tweens set to
            // UpdateType.Manual, DOTween runs the other tweens by itself each frame, and it
            // multiplies their time by DOTween.timeScale and by each tween's own timeScale.
            foreach (var t in tweens.ToArray())
            {
                if (!t.active || t.isSequenced) continue;
                // Like DOTween's safe mode: a tween whose target or callback throws is logged and killed.
                try { t.Step(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime); }
                catch (Exception e) { UnityEngine.Debug.LogException(e); t.Kill(); }
            }
            tweens.RemoveAll(t => !t.active || t.isSequenced);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => new ValueTweener<float>(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
            => new ValueTweener<int>(null, getter, setter, endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * (double)t), (a, b) => a + b);
        public static Tweener To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration)
            => new ValueTweener<double>(null, getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b);

        public static Sequence Sequence() => new Sequence();

        static int Filtered(object targetOrId, Func<Tween, bool> op)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (t.active && !t.isSequenced && (targetOrId == null || Equals(targetOrId, t.target) || Equals(targetOrId, t.id)) && op(t)) n++;
            return n;
        }

        public static int Kill(object targetOrId, bool complete = false)
            => targetOrId == null ? 0 : Filtered(targetOrId, t => { if (complete) t.DoComplete(true); t.Kill(); return true; });
        public static int KillAll(bool complete = false)
            => Filtered(null, t => { if (complete) t.DoComplete(true); t.Kill(); return true; });
        public static int Complete(object targetOrId, bool withCallbacks = false)
            => targetOrId == null ? 0 : Filtered(targetOrId, t => t.DoComplete(withCallbacks));
        public static int CompleteAll(bool withCallbacks = false)
            => Filtered(null, t => t.DoComplete(withCallbacks));
    }

    /// <summary>Base of tweens and sequences: delay, loops, ease, callbacks and a position on its timeline.</summary>
    public abstract class Tween
    {
        internal object target, id;
        internal float duration, delay, elapsedDelay, position;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool active = true, playing = true, started, completed, autoKill = true;
        internal bool isRelative, isFrom, isSequenced, isIndependentUpdate, fireCallbacks = true;
        internal TweenCallback onStart, onUpdate, onComplete;

        protected Tween() { DOTween.tweens.Add(this); }

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        internal virtual void Startup() { }
        /// <summary>Renders the tween at normalized time t (0..1, already reversed for yoyo) of loop number `loop`.</summary>
        internal abstract void ApplyAt(float t, int loop);

        internal void Step(float dt)
        {
            if (!active || !playing || completed) return;
            if (elapsedDelay < delay)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
                elapsedDelay = delay;
            }
            Goto(position + dt, true);
            if (completed && autoKill) Kill();
        }

        /// <summary>Moves to position p on the whole timeline (all loops, delay excluded).</summary>
        internal void Goto(float p, bool callbacks)
        {
            if (!active) return;
            fireCallbacks = callbacks;
            if (!started)
            {
                started = true;
                Startup();
                if (callbacks) onStart?.Invoke();
            }
            float full = FullDuration;
            position = p = Math.Max(0f, Math.Min(p, full));
            int loop; float local;
            if (duration <= 0f) { loop = Math.Max(loops, 1) - 1; local = 1f; }
            else if (p >= full) { loop = loops - 1; local = 1f; }
            else { loop = (int)(p / duration); local = (p - loop * duration) / duration; }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) local = 1f - local;
            ApplyAt(local, loop);
            if (callbacks) onUpdate?.Invoke();
            if (loops >= 0 && p >= full)
            {
                if (!completed) { completed = true; if (callbacks) onComplete?.Invoke(); }
            }
            else completed = false;
        }

        internal bool DoComplete(bool withCallbacks)
        {
            if (!active || loops < 0) return false;
            elapsedDelay = delay;
            if (!completed) Goto(FullDuration, withCallbacks);
            if (autoKill && !isSequenced) Kill();
            return true;
        }

        internal virtual void Kill() { active = false; }
    }

    /// <summary>A tween of one value between a start and an end.</summary>
    public abstract class Tweener : Tween
    {
        internal abstract void DoFrom(bool relative);
    }

    internal sealed class ValueTweener<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T, T> add;
        internal Func<T, T, T> adjustEnd; // (start, end) -> end, for shortest-path rotation
        T startValue, endValue;
        bool fromSet;

        internal ValueTweener(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
                              Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            this.target = target; this.getter = getter; this.setter = setter; this.endValue = endValue;
            this.duration = duration; this.lerp = lerp; this.add = add;
        }

        internal override void Startup()
        {
            if (fromSet) return;
            startValue = getter();
            if (isRelative) endValue = add(startValue, endValue);
            if (adjustEnd != null) endValue = adjustEnd(startValue, endValue);
        }

        internal override void ApplyAt(float t, int loop) => setter(lerp(startValue, endValue, EaseCurve.Evaluate(ease, t)));

        internal override void DoFrom(bool relative)
        {
            T current = getter();
            startValue = relative ? add(current, endValue) : endValue;
            endValue = current;
            if (adjustEnd != null) endValue = adjustEnd(startValue, endValue);
            fromSet = isFrom = true;
            setter(startValue);
        }
    }

    /// <summary>Runs appended/joined/inserted tweens and callbacks at positions on its own timeline.</summary>
    public sealed class Sequence : Tween
    {
        sealed class Entry { public float pos; public Tween tween; public TweenCallback callback; }
        readonly List<Entry> entries = new List<Entry>();
        float lastInsert, prevTl = -1f;
        int lastLoop = -1;

        internal Sequence() { ease = Ease.Linear; }

        internal Sequence DoInsert(float pos, Tween t)
        {
            if (t == null || t.isSequenced || t == this) return this;
            DOTween.tweens.Remove(t);
            t.isSequenced = true;
            pos += t.delay;
            t.delay = t.elapsedDelay = 0f;
            if (t.loops < 0) t.loops = 1;
            lastInsert = pos;
            entries.Add(new Entry { pos = pos, tween = t });
            duration = Math.Max(duration, pos + t.FullDuration);
            return this;
        }

        internal Sequence DoInsertCallback(float pos, TweenCallback cb)
        {
            if (cb != null) entries.Add(new Entry { pos = pos, callback = cb });
            duration = Math.Max(duration, pos);
            return this;
        }

        internal float LastInsert => lastInsert;

        internal override void ApplyAt(float t, int loop)
        {
            float tl = EaseCurve.Evaluate(ease, t) * duration;
            if (lastLoop >= 0 && loop != lastLoop)
            {
                bool wasBackward = loopType == LoopType.Yoyo && lastLoop % 2 == 1;
                Render(wasBackward ? 0f : duration);
                if (loopType == LoopType.Restart)
                {
                    for (int i = entries.Count - 1; i >= 0; i--)
                        if (entries[i].tween != null && entries[i].tween.started) entries[i].tween.Goto(0f, false);
                    prevTl = -1f;
                }
            }
            lastLoop = loop;
            Render(tl);
        }

        void Render(float tl)
        {
            bool forward = tl >= prevTl;
            for (int k = 0; k < entries.Count; k++)
            {
                var e = entries[forward ? k : entries.Count - 1 - k];
                if (e.callback != null)
                {
                    bool crossed = forward ? (e.pos > prevTl && e.pos <= tl) : (e.pos <= prevTl && e.pos > tl);
                    if (crossed && fireCallbacks) e.callback();
                    continue;
                }
                var c = e.tween;
                if (!c.active || (!c.started && tl < e.pos)) continue;
                float lt = Math.Max(0f, Math.Min(tl - e.pos, c.FullDuration));
                if (!c.started || lt != c.position) c.Goto(lt, fireCallbacks);
            }
            prevTl = tl;
        }

        internal override void Kill()
        {
            base.Kill();
            foreach (var e in entries) e.tween?.Kill();
        }
    }

    /// <summary>Easing curves (the usual Penner equations); Unset means DOTween's default OutQuad.</summary>
    internal static class EaseCurve
    {
        static float In(float t, int p) => (float)Math.Pow(t, p);
        static float Out(float t, int p) => 1f - (float)Math.Pow(1f - t, p);
        static float InOut(float t, int p) => t < 0.5f ? (float)Math.Pow(2, p - 1) * (float)Math.Pow(t, p) : 1f - (float)Math.Pow(-2f * t + 2f, p) / 2f;

        static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1f / d) return n * t * t;
            if (t < 2f / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d; return n * t * t + 0.984375f;
        }

        internal static float Evaluate(Ease ease, float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            const float c1 = 1.70158f, c2 = c1 * 1.525f, c3 = c1 + 1f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
                case Ease.InQuad: return In(t, 2);
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InCubic: return In(t, 3);
                case Ease.OutCubic: return Out(t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return In(t, 4);
                case Ease.OutQuart: return Out(t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return In(t, 5);
                case Ease.OutQuint: return Out(t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return (float)Math.Pow(2, 10 * t - 10);
                case Ease.OutExpo: return 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo: return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
                case Ease.InBack: return c3 * t * t * t - c1 * t * t;
                case Ease.OutBack: { float u = t - 1f; return 1f + c3 * u * u * u + c1 * u * u; }
                case Ease.InOutBack:
                    return t < 0.5f ? (float)(Math.Pow(2 * t, 2) * ((c2 + 1) * 2 * t - c2)) / 2f
                                    : (float)(Math.Pow(2 * t - 2, 2) * ((c2 + 1) * (t * 2 - 2) + c2) + 2) / 2f;
                case Ease.InBounce: return 1f - OutBounce(1f - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) / 2f : (1f + OutBounce(2f * t - 1f)) / 2f;
                default: return Out(t, 2); // Unset, OutQuad
            }
        }
    }

    /// <summary>Chain settings (return the same tween, typed as the caller had it).</summary>
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null && !t.isSequenced) t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { if (t != null) t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        { if (t != null) { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; } return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        { if (t != null && !t.isFrom && !t.started) t.isRelative = isRelative; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) t.target = target; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }

        /// <summary>Jumps to the given end value now and tweens back to the current value.</summary>
        public static T From<T>(this T t, bool isRelative = false) where T : Tweener
        { if (t != null && t.active && !t.started && !t.isFrom) t.DoFrom(isRelative); return t; }

        public static Sequence Append(this Sequence s, Tween t) => s?.DoInsert(s.duration, t);
        public static Sequence Join(this Sequence s, Tween t) => s?.DoInsert(s.LastInsert, t);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s?.DoInsert(atPosition, t);
        public static Sequence AppendInterval(this Sequence s, float interval) { if (s != null) s.duration += interval; return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s?.DoInsertCallback(s.duration, callback);
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) => s?.DoInsertCallback(atPosition, callback);
    }

    /// <summary>Controls on a tween.</summary>
    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { if (t != null) t.playing = true; return t; }
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.DoComplete(true);
            t.Kill();
        }

        /// <summary>For `yield return`: waits while the tween is alive and not complete.</summary>
        public static UnityEngine.CustomYieldInstruction WaitForCompletion(this Tween t) => new TweenWait(t);

        sealed class TweenWait : UnityEngine.CustomYieldInstruction
        {
            readonly Tween t;
            public TweenWait(Tween t) { this.t = t; }
            public override bool keepWaiting => t != null && t.active && !t.completed;
        }
    }
}
