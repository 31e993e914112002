// Stand-in for DOTween (tweening library): the shortcut extensions (DOScale, DOLocalMove, DORotate, DOAnchorPos, DOFade, DOColor).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) => DOTween.Vec3(t, () => t.localScale, v => t.localScale = v, endValue, duration);
        public static Tweener DOScale(this Transform t, float endValue, float duration) => t.DOScale(new Vector3(endValue, endValue, endValue), duration);
        public static Tweener DOScaleY(this Transform t, float endValue, float duration) => DOTween.Float(t, () => t.localScale.y, v => { var s = t.localScale; s.y = v; t.localScale = s; }, endValue, duration);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) => DOTween.Vec3(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) => DOTween.Float(t, () => t.localPosition.x, v => { var p = t.localPosition; p.x = v; t.localPosition = p; }, endValue, duration);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) => DOTween.Float(t, () => t.localPosition.y, v => { var p = t.localPosition; p.y = v; t.localPosition = p; }, endValue, duration);

        // Fast turns each axis the short way; LocalAxisAdd adds endValue to the current angles.
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => Rotate(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration, mode);

        static Tweener Rotate(Transform t, Core.DOGetter<Vector3> g, Core.DOSetter<Vector3> s, Vector3 endValue, float duration, RotateMode mode)
        {
            var tw = (Tweener<Vector3>)DOTween.Vec3(t, g, s, endValue, duration);
            if (mode == RotateMode.LocalAxisAdd) tw.relative = true;
            else if (mode == RotateMode.Fast) tw.adjustEnd = (a, b) => a + new Vector3(Turn(a.x, b.x), Turn(a.y, b.y), Turn(a.z, b.z));
            return tw;
        }

        static float Turn(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration) => DOTween.Vec2(t, () => t.anchoredPosition, v => t.anchoredPosition = v, endValue, duration);
        public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false) => DOTween.Float(t, () => t.anchoredPosition.x, v => { var p = t.anchoredPosition; p.x = v; t.anchoredPosition = p; }, endValue, duration);
        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration) => DOTween.Float(t, () => t.anchoredPosition.y, v => { var p = t.anchoredPosition; p.y = v; t.anchoredPosition = p; }, endValue, duration);

        public static Tweener DOFade(this Graphic g, float endValue, float duration) => DOTween.Float(g, () => g.color.a, v => { var c = g.color; c.a = v; g.color = c; }, endValue, duration);
        public static Tweener DOFade(this SpriteRenderer r, float endValue, float duration) => DOTween.Float(r, () => r.color.a, v => { var c = r.color; c.a = v; r.color = c; }, endValue, duration);
        public static Tweener DOColor(this Graphic g, Color endValue, float duration) => DOTween.ColorTo(g, () => g.color, v => g.color = v, endValue, duration);
        public static Tweener DOColor(this Material m, Color endValue, float duration) => DOTween.ColorTo(m, () => m.color, v => m.color = v, endValue, duration);
    }
}
