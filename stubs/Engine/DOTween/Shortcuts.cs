// Stand-in for DOTween's shortcut extensions (ShortcutExtensions for Transform, DOTweenModuleUI for uGUI):
// each makes a tweener on one property, with the component
// as its target so DOTween.Kill(target) finds it.
using System;
using UnityEngine;
using UnityEngine.UI;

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

        internal static Vector3 Snap(Vector3 v, bool snapping) => snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
        internal static Vector2 Snap(Vector2 v, bool snapping) => snapping ? new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y)) : v;

        private static Func<Vector3, Vector3, float, Vector3> LerpV3(bool snapping) => (a, b, k) => Snap(DOTween.Lerp(a, b, k), snapping);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.position, v => target.position = v, endValue, duration, LerpV3(snapping));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, LerpV3(snapping));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.localPosition, v => target.localPosition = v, default, duration, LerpV3(snapping), s => new Vector3(s.x, endValue, s.z));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, LerpV3(false));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        // Euler angles: Fast takes the shortest way per axis, FastBeyond360 goes to the exact angles,
        // the AxisAdd modes add the angles to the current ones.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Make(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, LerpV3(false), s => RotationEnd(s, endValue, mode));
        }

        public static Tweener DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return Make(target, () => target.localRotation, v => target.localRotation = v, endValue, duration, Slerp);
        }

        private static Vector3 RotationEnd(Vector3 start, Vector3 end, RotateMode mode)
        {
            switch (mode)
            {
                case RotateMode.FastBeyond360:
                    return end;
                case RotateMode.WorldAxisAdd:
                case RotateMode.LocalAxisAdd:
                    return new Vector3(start.x + end.x, start.y + end.y, start.z + end.z);
                default:
                    return new Vector3(start.x + Shortest(start.x, end.x), start.y + Shortest(start.y, end.y), start.z + Shortest(start.z, end.z));
            }
        }

        private static float Shortest(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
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
        private static readonly Func<Color, Color, float, Color> LerpC = DOTween.Lerp;

        private static Func<Vector2, Vector2, float, Vector2> Lerp2(bool snapping) => (a, b, k) => ShortcutExtensions.Snap(DOTween.Lerp(a, b, k), snapping);

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, Lerp2(snapping));
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, default, duration, Lerp2(snapping), s => new Vector2(s.x, endValue));
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.Make(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, Lerp2(snapping));
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.alpha, v => target.alpha = v, endValue, duration, LerpF);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.color.a, v =>
            {
                Color c = target.color;
                c.a = v;
                target.color = c;
            }, endValue, duration, LerpF);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            endValue = endValue < 0f ? 0f : endValue > 1f ? 1f : endValue;
            return ShortcutExtensions.Make(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration, LerpF);
        }
    }
}
