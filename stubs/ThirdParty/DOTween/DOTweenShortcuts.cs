// Plain stand-in for the DOTween asset's shortcut extensions (DG.Tweening.ShortcutExtensions and
// the DOTweenModuleUI / DOTweenModuleSprite modules), written from the game's callers.
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;

namespace DG.Tweening
{
    internal static class TweenMath
    {
        internal static float F(float a, float b, float t) => a + (b - a) * t;
        internal static Vector2 V2(Vector2 a, Vector2 b, float t) => new Vector2(F(a.x, b.x, t), F(a.y, b.y, t));
        internal static Vector3 V3(Vector3 a, Vector3 b, float t) => new Vector3(F(a.x, b.x, t), F(a.y, b.y, t), F(a.z, b.z, t));
        internal static Color C(Color a, Color b, float t) => new Color(F(a.r, b.r, t), F(a.g, b.g, t), F(a.b, b.b, t), F(a.a, b.a, t));

        internal static Tweener Float(object target, DOGetter<float> g, DOSetter<float> s, float end, float dur)
            => new ValueTweener<float>(target, g, s, end, dur, F, (a, b) => a + b);
        internal static Tweener Vec2(object target, DOGetter<Vector2> g, DOSetter<Vector2> s, Vector2 end, float dur)
            => new ValueTweener<Vector2>(target, g, s, end, dur, V2, (a, b) => a + b);
        internal static ValueTweener<Vector3> Vec3(object target, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float dur)
            => new ValueTweener<Vector3>(target, g, s, end, dur, V3, (a, b) => a + b);
        internal static Tweener Col(object target, DOGetter<Color> g, DOSetter<Color> s, Color end, float dur)
            => new ValueTweener<Color>(target, g, s, end, dur, C, (a, b) => a + b);

        static float Wrap180(float a) { a %= 360f; if (a > 180f) a -= 360f; else if (a < -180f) a += 360f; return a; }

        internal static Tweener Rotate(object target, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float dur, RotateMode mode)
        {
            var t = Vec3(target, g, s, end, dur);
            // Only Fast changes the path here, taking each axis the short way (from 350 to 10 the
            // turn is +20, ending at 370). Every other mode lerps the Euler angles straight to
            // endValue, whereas DOTween treats LocalAxisAdd and WorldAxisAdd as amounts added to
            // the current rotation.
            if (mode == RotateMode.Fast)
                t.adjustEnd = (a, b) => new Vector3(a.x + Wrap180(b.x - a.x), a.y + Wrap180(b.y - a.y), a.z + Wrap180(b.z - a.z));
            return t;
        }

        /// <summary>Shake: random offsets (one per vibrato step) around the start value, back to it at the end.</summary>
        internal static Tweener Shake(Transform target, float duration, Vector3 strength, int vibrato, bool fadeOut)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            var rnd = new System.Random();
            var pts = new Vector3[n + 1];
            for (int k = 1; k < n; k++)
            {
                float amp = fadeOut ? 1f - (float)k / n : 1f;
                pts[k] = new Vector3(strength.x * amp * (float)(rnd.NextDouble() * 2 - 1),
                                     strength.y * amp * (float)(rnd.NextDouble() * 2 - 1),
                                     strength.z * amp * (float)(rnd.NextDouble() * 2 - 1));
            }
            var t = new ValueTweener<Vector3>(target, () => target.localPosition, x => target.localPosition = x, Vector3.zero, duration,
                (a, b, u) =>
                {
                    float f = u * n; int i = Math.Min((int)f, n - 1);
                    return a + V3(pts[i], pts[i + 1], f - i);
                }, (a, b) => a);
            t.ease = Ease.Linear;
            return t;
        }
    }

    /// <summary>Transform, Material and Component shortcuts.</summary>
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Every snapping argument in this file is ignored, so values are never rounded; in
        /// DOTween, snapping set to true rounds each tweened value to a whole number.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => TweenMath.Vec3(target, () => target.position, x => target.position = x, endValue, duration);
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => TweenMath.Float(target, () => target.position.x, x => { var p = target.position; p.x = x; target.position = p; }, endValue, duration);
        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => TweenMath.Float(target, () => target.position.y, x => { var p = target.position; p.y = x; target.position = p; }, endValue, duration);
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => TweenMath.Vec3(target, () => target.localPosition, x => target.localPosition = x, endValue, duration);
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => TweenMath.Float(target, () => target.localPosition.y, x => { var p = target.localPosition; p.y = x; target.localPosition = p; }, endValue, duration);
        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
            => TweenMath.Float(target, () => target.localPosition.z, x => { var p = target.localPosition; p.z = x; target.localPosition = p; }, endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => TweenMath.Vec3(target, () => target.localScale, x => target.localScale = x, endValue, duration);
        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
            => TweenMath.Float(target, () => target.localScale.x, x => { var s = target.localScale; s.x = x; target.localScale = s; }, endValue, duration);
        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
            => TweenMath.Float(target, () => target.localScale.y, x => { var s = target.localScale; s.y = x; target.localScale = s; }, endValue, duration);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => TweenMath.Rotate(target, () => target.eulerAngles, x => target.eulerAngles = x, endValue, duration, mode);
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => TweenMath.Rotate(target, () => target.localEulerAngles, x => target.localEulerAngles = x, endValue, duration, mode);

        /// <summary>
        /// randomness is ignored here, and each offset is drawn independently per axis; DOTween
        /// uses randomness to limit how far each shake direction turns from the previous one.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10,
                                              float randomness = 90f, bool snapping = false, bool fadeOut = true)
            => TweenMath.Shake(target, duration, new Vector3(strength, strength, strength), vibrato, fadeOut);
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10,
                                              float randomness = 90f, bool snapping = false, bool fadeOut = true)
            => TweenMath.Shake(target, duration, strength, vibrato, fadeOut);

        /// <summary>Moves to endValue (world position) along numJumps arcs of height jumpPower.</summary>
        public static Sequence DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            int jumps = Math.Max(1, numJumps);
            var move = new ValueTweener<Vector3>(target, () => target.position, x => target.position = x, endValue, duration,
                (a, b, u) =>
                {
                    float f = u * jumps; f -= (float)Math.Floor(f); if (u >= 1f) f = 0f;
                    var p = TweenMath.V3(a, b, u); p.y += jumpPower * 4f * f * (1f - f); return p;
                }, (a, b) => a + b);
            move.ease = Ease.Linear;
            var s = DOTween.Sequence().SetTarget(target);
            s.Append(move);
            return s;
        }

        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
            => TweenMath.Float(target, () => target.GetFloat(property), x => target.SetFloat(property, x), endValue, duration);

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOComplete(this Component target, bool withCallbacks = false) => DOTween.Complete(target, withCallbacks);
    }

    /// <summary>UI shortcuts (Graphic covers Image, RawImage, Text and TextMeshProUGUI).</summary>
    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Graphic target, float endValue, float duration)
            => TweenMath.Float(target, () => target.color.a, x => { var c = target.color; c.a = x; target.color = c; }, endValue, duration);
        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
            => TweenMath.Col(target, () => target.color, x => target.color = x, endValue, duration);
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => TweenMath.Float(target, () => target.alpha, x => target.alpha = x, endValue, duration);
        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
            => TweenMath.Float(target, () => target.fillAmount, x => target.fillAmount = x, Math.Max(0f, Math.Min(1f, endValue)), duration);

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
            => TweenMath.Vec2(target, () => target.anchoredPosition, x => target.anchoredPosition = x, endValue, duration);
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
            => TweenMath.Float(target, () => target.anchoredPosition.x, x => { var p = target.anchoredPosition; p.x = x; target.anchoredPosition = p; }, endValue, duration);
        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
            => TweenMath.Float(target, () => target.anchoredPosition.y, x => { var p = target.anchoredPosition; p.y = x; target.anchoredPosition = p; }, endValue, duration);
        public static Tweener DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration, bool snapping = false)
            => TweenMath.Vec3(target, () => target.anchoredPosition3D, x => target.anchoredPosition3D = x, endValue, duration);
        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
            => TweenMath.Vec2(target, () => target.sizeDelta, x => target.sizeDelta = x, endValue, duration);
    }

    /// <summary>SpriteRenderer shortcuts.</summary>
    public static class DOTweenModuleSprite
    {
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
            => TweenMath.Float(target, () => target.color.a, x => { var c = target.color; c.a = x; target.color = c; }, endValue, duration);
        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
            => TweenMath.Col(target, () => target.color, x => target.color = x, endValue, duration);
    }
}
