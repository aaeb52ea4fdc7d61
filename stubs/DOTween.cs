// Stand-in for the DOTween tweening library (namespace DG.Tweening): the tweens, eases and shortcut
// extensions on Transform and Material that src/ calls. Tweens run on UnityEngine.Engine.Frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad, InOutQuad, OutSine, InOutSine, InCirc, OutCirc, InBack, OutBack, InOutBack, OutElastic, InOutElastic, OutBounce }

    public enum RotateMode { Fast }

    public class Tweener
    {
        internal readonly object target;
        internal bool dead;
        readonly float duration;
        readonly Func<Action<float>> begin; // reads the start value, returns the setter for a progress (1 = end value)
        Action<float> apply;
        float delay, elapsed;
        Ease ease = Ease.OutQuad;
        TweenCallback onStart, onUpdate, onComplete;

        internal Tweener(object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
        }

        public Tweener SetEase(Ease e) { ease = e; return this; }
        public Tweener SetDelay(float d) { delay = d; return this; }
        public Tweener OnStart(TweenCallback c) { onStart = c; return this; }
        public Tweener OnUpdate(TweenCallback c) { onUpdate = c; return this; }
        public Tweener OnComplete(TweenCallback c) { onComplete = c; return this; }

        internal void Step(float dt)
        {
            elapsed += dt;
            if (elapsed < delay) return;
            if (apply == null)
            {
                apply = begin();
                if (!Call(onStart)) return;
            }
            float t = elapsed - delay;
            if (t >= duration)
            {
                dead = true;
                Finish();
                return;
            }
            apply(Eval(ease, t / duration));
            Call(onUpdate);
        }

        internal void Finish()
        {
            if (apply == null) apply = begin();
            apply(1);
            if (Call(onUpdate)) Call(onComplete);
        }

        // Safe mode, on by default: an exception inside a callback is caught, logged as a warning, and the tween stops.
        bool Call(TweenCallback c)
        {
            if (c == null) return true;
            try { c(); return true; }
            catch (Exception e)
            {
                dead = true;
                Engine.Print("warning", "DOTween safe mode: an error inside a tween callback stopped the tween: " + e.GetType().Name + ": " + e.Message);
                return false;
            }
        }

        static float Eval(Ease e, float t)
        {
            const float s = 1.70158f, s2 = s * 1.525f, tau = 2 * MathF.PI;
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.OutQuad: return 1 - (1 - t) * (1 - t);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                case Ease.OutSine: return MathF.Sin(t * MathF.PI / 2);
                case Ease.InOutSine: return 0.5f * (1 - MathF.Cos(t * MathF.PI));
                case Ease.InCirc: return 1 - MathF.Sqrt(1 - t * t);
                case Ease.OutCirc: return MathF.Sqrt(t * (2 - t));
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
                case Ease.InOutBack:
                    t *= 2;
                    if (t < 1) return 0.5f * t * t * ((s2 + 1) * t - s2);
                    t -= 2;
                    return 0.5f * (t * t * ((s2 + 1) * t + s2) + 2);
                case Ease.OutElastic:
                {
                    if (t <= 0 || t >= 1) return t;
                    float p = 0.3f, o = p / tau * MathF.Asin(1 / s);
                    return s * MathF.Pow(2, -10 * t) * MathF.Sin((t - o) * tau / p) + 1;
                }
                case Ease.InOutElastic:
                {
                    if (t <= 0 || t >= 1) return t;
                    float p = 0.45f, o = p / tau * MathF.Asin(1 / s);
                    t = t * 2 - 1;
                    if (t < 0) return -0.5f * s * MathF.Pow(2, 10 * t) * MathF.Sin((t - o) * tau / p);
                    return 0.5f * s * MathF.Pow(2, -10 * t) * MathF.Sin((t - o) * tau / p) + 1;
                }
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
            }
            return t;
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> tweens = new List<Tweener>();

        static DOTween()
        {
            // Tweens advance once per engine frame, after every LateUpdate, through Engine.Frame;
            // DOTween itself steps tweens of the default update type during Update.
            Engine.Frame += Step;
        }

        internal static Tweener Add(object target, float duration, Func<Action<float>> begin)
        {
            Tweener t = new Tweener(target, duration, begin);
            tweens.Add(t);
            return t;
        }

        // One frame: every live tween in creation order; tweens made during the frame start on the next one.
        static void Step(float dt)
        {
            foreach (Tweener t in tweens.ToArray())
            {
                if (t.dead) continue;
                if (t.target is UnityEngine.Object o && o == null) t.dead = true;
                else t.Step(dt);
            }
            tweens.RemoveAll(t => t.dead);
        }

        public static void Kill(object target, bool complete = false)
        {
            List<Tweener> found = tweens.FindAll(t => !t.dead && t.target == target);
            foreach (Tweener t in found) t.dead = true;
            if (complete)
                foreach (Tweener t in found) t.Finish();
        }

        internal static Tweener To(object target, float d, Func<float> get, Action<float> set, float end)
        {
            return Add(target, d, () => { float a = get(); return p => set(p == 1 ? end : a + (end - a) * p); });
        }

        internal static Tweener To(object target, float d, Func<Vector3> get, Action<Vector3> set, Vector3 end)
        {
            return Add(target, d, () => { Vector3 a = get(); return p => set(p == 1 ? end : a + (end - a) * p); });
        }

        internal static Tweener To(object target, float d, Func<Color> get, Action<Color> set, Color end)
        {
            return Add(target, d, () => { Color a = get(); return p => set(p == 1 ? end : a + (end - a) * p); });
        }

        // RotateMode.Fast: each Euler axis turns the short way round.
        internal static Tweener Rotate(object target, float d, Func<Vector3> get, Action<Vector3> set, Vector3 end)
        {
            return Add(target, d, () =>
            {
                Vector3 a = get();
                Vector3 c = new Vector3(Short(end.x - a.x), Short(end.y - a.y), Short(end.z - a.z));
                return p => set(p == 1 ? end : a + c * p);
            });
        }

        static float Short(float d)
        {
            d %= 360;
            return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 end, float d, bool snapping = false)
        {
            return DOTween.To(t, d, () => t.position, v => t.position = Snap(v, snapping), end);
        }

        public static Tweener DOMoveX(this Transform t, float end, float d)
        {
            return DOTween.To(t, d, () => t.position.x, x => { Vector3 v = t.position; v.x = x; t.position = v; }, end);
        }

        public static Tweener DOMoveY(this Transform t, float end, float d, bool snapping = false)
        {
            return DOTween.To(t, d, () => t.position.y, y => { Vector3 v = t.position; v.y = snapping ? MathF.Round(y) : y; t.position = v; }, end);
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 end, float d, bool snapping = false)
        {
            return DOTween.To(t, d, () => t.localPosition, v => t.localPosition = Snap(v, snapping), end);
        }

        public static Tweener DOLocalMoveX(this Transform t, float end, float d)
        {
            return DOTween.To(t, d, () => t.localPosition.x, x => { Vector3 v = t.localPosition; v.x = x; t.localPosition = v; }, end);
        }

        public static Tweener DOLocalMoveY(this Transform t, float end, float d, bool snapping = false)
        {
            return DOTween.To(t, d, () => t.localPosition.y, y => { Vector3 v = t.localPosition; v.y = snapping ? MathF.Round(y) : y; t.localPosition = v; }, end);
        }

        public static Tweener DOScale(this Transform t, Vector3 end, float d)
        {
            return DOTween.To(t, d, () => t.localScale, v => t.localScale = v, end);
        }

        public static Tweener DOScale(this Transform t, float end, float d)
        {
            return t.DOScale(new Vector3(end, end, end), d);
        }

        public static Tweener DOScaleX(this Transform t, float end, float d)
        {
            return DOTween.To(t, d, () => t.localScale.x, x => { Vector3 v = t.localScale; v.x = x; t.localScale = v; }, end);
        }

        public static Tweener DOScaleY(this Transform t, float end, float d)
        {
            return DOTween.To(t, d, () => t.localScale.y, y => { Vector3 v = t.localScale; v.y = y; t.localScale = v; }, end);
        }

        public static Tweener DORotate(this Transform t, Vector3 end, float d, RotateMode mode = RotateMode.Fast)
        {
            // The mode argument is not read, so every rotation takes the short way on each axis;
            // in DOTween, FastBeyond360, WorldAxisAdd and LocalAxisAdd change that, though this
            // stub's RotateMode offers only Fast.
            return DOTween.Rotate(t, d, () => t.eulerAngles, v => t.eulerAngles = v, end);
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 end, float d, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Rotate(t, d, () => t.localEulerAngles, v => t.localEulerAngles = v, end);
        }

        public static void DOKill(this Transform t, bool complete = false)
        {
            DOTween.Kill(t, complete);
        }

        public static Tweener DOColor(this Material m, Color end, float d)
        {
            return DOTween.To(m, d, () => m.color, c => m.color = c, end);
        }

        public static Tweener DOFade(this Material m, float end, float d)
        {
            return DOTween.To(m, d, () => m.color.a, a => { Color c = m.color; c.a = a; m.color = c; }, end);
        }

        public static void DOKill(this Material m, bool complete = false)
        {
            DOTween.Kill(m, complete);
        }

        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z)) : v;
        }
    }
}
