// Stand-in for DOTween: tweens on transforms and UI graphics with eases, loops and callbacks,
// advanced every frame by a hidden runner of the stand-in's own.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only these seven of DOTween's eases exist in this stub.
    /// </summary>
    public enum Ease
    {
        OutQuad,
        Linear,
        InBack,
        OutBack,
        InCubic,
        OutBounce,
        OutElastic
    }

    /// <summary>
    /// No Incremental loop type in this stub, unlike DOTween.
    /// </summary>
    public enum LoopType
    {
        Restart,
        Yoyo
    }

    /// <summary>
    /// Only Fast exists here; DOTween also has FastBeyond360, WorldAxisAdd and LocalAxisAdd.
    /// </summary>
    public enum RotateMode
    {
        Fast
    }

    public class Tween
    {
        internal object target;
        internal float duration;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal TweenCallback onComplete;
        internal TweenCallback onKill;
        internal Action begin;
        internal Action<float> apply;
        internal bool started;
        internal bool killed;

        /// <summary>
        /// With complete the end value is set and OnComplete runs first; OnKill runs either way.
        /// </summary>
        public void Kill(bool complete = false)
        {
            if (killed)
            {
                return;
            }
            killed = true;
            TweenRunner.tweens.Remove(this);
            if (complete)
            {
                ApplyEnd();
                TweenRunner.Call(onComplete);
            }
            TweenRunner.Call(onKill);
        }

        internal void ApplyEnd()
        {
            if (!started)
            {
                started = true;
                begin();
            }
            bool back = loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0;
            apply(back ? 0f : 1f);
        }

        internal void Update(float deltaTime)
        {
            if (!started)
            {
                started = true;
                begin();
            }
            elapsed += deltaTime;
            if (loops >= 0 && elapsed >= duration * loops - 1e-5f)
            {
                killed = true;
                TweenRunner.tweens.Remove(this);
                ApplyEnd();
                TweenRunner.Call(onComplete);
                TweenRunner.Call(onKill);
                return;
            }
            int loop = (int)(elapsed / duration);
            float t = (elapsed - loop * duration) / duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                t = 1f - t;
            }
            apply(Eases.Evaluate(ease, t));
        }
    }

    public class Tweener : Tween
    {
    }

    static class Eases
    {
        const float Back = 1.70158f;

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InBack:
                    return t * t * ((Back + 1) * t - Back);
                case Ease.OutBack:
                    t -= 1;
                    return t * t * ((Back + 1) * t + Back) + 1;
                case Ease.InCubic:
                    return t * t * t;
                case Ease.OutBounce:
                    return Bounce(t);
                case Ease.OutElastic:
                    if (t <= 0f || t >= 1f)
                    {
                        return t <= 0f ? 0f : 1f;
                    }
                    return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * (2 * Math.PI) / 0.3) + 1);
                default:
                    return -t * (t - 2);
            }
        }

        static float Bounce(float t)
        {
            if (t < 1 / 2.75f)
            {
                return 7.5625f * t * t;
            }
            if (t < 2 / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5 / 2.75)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }

    /// <summary>
    /// The hidden component that advances every tween by Time.deltaTime, kept across loads.
    /// </summary>
    class TweenRunner : MonoBehaviour
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static TweenRunner runner;

        internal static T Add<T>(T tween) where T : Tween
        {
            if (runner == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static void Call(TweenCallback callback)
        {
            try
            {
                callback?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        void Update()
        {
            foreach (Tween tween in tweens.ToList())
            {
                if (tween.killed)
                {
                    continue;
                }
                if (tween.target is UnityEngine.Object o && o == null)
                {
                    tween.killed = true;
                    tweens.Remove(tween);
                    continue;
                }
                try
                {
                    tween.Update(Time.deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        void OnDestroy()
        {
            tweens.Clear();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>
        /// -1 loops forever.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener To(object target, float duration, Func<Action<float>> begin)
        {
            var tween = new Tweener { target = target, duration = duration };
            tween.begin = () => tween.apply = begin();
            return TweenRunner.Add(tween);
        }

        static Tweener To(object target, float duration, Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, Vector3> end)
        {
            return To(target, duration, () =>
            {
                Vector3 from = getter();
                Vector3 to = end(from);
                return t => setter(from + (to - from) * t);
            });
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, duration, () => target.position, v => target.position = v, from => endValue);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return To(target, duration, () => target.position, v => target.position = v, from => new Vector3(endValue, from.y, from.z));
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return To(target, duration, () => target.position, v => target.position = v, from => new Vector3(from.x, endValue, from.z));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, duration, () => target.localScale, v => target.localScale = v, from => endValue);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return To(target, duration, () => target.localScale, v => target.localScale = v, from => new Vector3(endValue, from.y, from.z));
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return To(target, duration, () => target.localScale, v => target.localScale = v, from => new Vector3(from.x, endValue, from.z));
        }

        public static Tweener DOScaleZ(this Transform target, float endValue, float duration)
        {
            return To(target, duration, () => target.localScale, v => target.localScale = v, from => new Vector3(from.x, from.y, endValue));
        }

        /// <summary>
        /// The shortest way, ending exactly on Quaternion.Euler(endValue).
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return To(target, duration, () =>
            {
                Quaternion from = target.rotation;
                Quaternion to = Quaternion.Euler(endValue);
                return t => target.rotation = t >= 1f ? to : Quaternion.SlerpUnclamped(from, to, t);
            });
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return To(target, duration, () =>
            {
                Color from = target.color;
                return t => target.color = Color.LerpUnclamped(from, endValue, t);
            });
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return To(target, duration, () =>
            {
                Color from = target.color;
                return t => target.color = new Color(from.r, from.g, from.b, from.a + (endValue - from.a) * t);
            });
        }

        /// <summary>
        /// Types the new text over the duration.
        /// </summary>
        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            // Cuts the text by raw character count, so rich-text tags can show half typed;
            // DOTween's DOText, with richTextEnabled true by default, keeps tags whole.
            return To(target, duration, () => t => target.text = endValue.Substring(0, (int)Math.Round(endValue.Length * Mathf.Clamp(t, 0f, 1f))));
        }

        /// <summary>
        /// Kills the target's tweens; a null target kills nothing.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            if ((object)target == null)
            {
                return 0;
            }
            List<Tween> found = TweenRunner.tweens.Where(t => t.target == (object)target).ToList();
            foreach (Tween tween in found)
            {
                tween.Kill(complete);
            }
            return found.Count;
        }
    }
}
