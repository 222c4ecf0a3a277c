// Stand-in for DOTween's shortcut extensions (ShortcutExtensions for Transform, DOTweenModuleUI for uGUI):
// each makes a tweener on one property, with the component
// as its target so the tween ends when the component is destroyed.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        internal static Tweener Make<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T> prepareEnd = null)
        {
            var t = DOTween.To(getter, setter, endValue, duration, lerp, prepareEnd);
            t.target = target;
            return t;
        }

        private static readonly Func<Vector3, Vector3, float, Vector3> LerpV3 = DOTween.Lerp;

        /// <summary>
        /// DOTween's DOMove also takes an optional snapping flag as its third argument, which this
        /// stub leaves out, so a call that passes it does not compile here.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, () => target.position, v => target.position = v, endValue, duration, LerpV3);
        }

        // snapping is accepted and ignored.
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.localPosition, v => target.localPosition = v, default, duration, LerpV3, s => new Vector3(s.x, endValue, s.z));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, LerpV3);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        // Euler angles, straight to the given ones (FastBeyond360, the only mode the game uses; mode is ignored).
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Make(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, LerpV3);
        }

        public static Tweener DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return Make(target, () => target.localRotation, v => target.localRotation = v, endValue, duration, Slerp);
        }

        // Spherical interpolation along the shorter arc (normalized lerp when the two are almost equal).
        private static Quaternion Slerp(Quaternion a, Quaternion b, float k)
        {
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            float sign = 1f;
            if (dot < 0f)
            {
                dot = -dot;
                sign = -1f;
            }
            float wa, wb;
            if (dot > 0.9995f)
            {
                wa = 1f - k;
                wb = k;
            }
            else
            {
                double theta = Math.Acos(dot);
                double sin = Math.Sin(theta);
                wa = (float)(Math.Sin((1 - k) * theta) / sin);
                wb = (float)(Math.Sin(k * theta) / sin);
            }
            wb *= sign;
            float x = wa * a.x + wb * b.x, y = wa * a.y + wb * b.y, z = wa * a.z + wb * b.z, w = wa * a.w + wb * b.w;
            float len = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
            return len > 0f ? new Quaternion(x / len, y / len, z / len, w / len) : b;
        }
    }

    public static class DOTweenModuleUI
    {
        private static readonly Func<float, float, float, float> LerpF = DOTween.Lerp;
        private static readonly Func<Vector2, Vector2, float, Vector2> Lerp2 = DOTween.Lerp;

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, Lerp2);
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, default, duration, Lerp2, s => new Vector2(s.x, endValue));
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, Lerp2);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.alpha, v => target.alpha = v, endValue, duration, LerpF);
        }
    }
}
