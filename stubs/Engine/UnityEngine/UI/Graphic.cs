// Stand-in for Unity's uGUI graphics (Graphic, MaskableGraphic, Image, RawImage): they hold their
// state (color, sprite, texture, fill); nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Mesh builder handed to OnPopulateMesh; the stand-in builds no mesh.
    public class VertexHelper
    {
        public int currentVertCount => 0;

        public void Clear() { }
    }

    public abstract class Graphic : UIBehaviour
    {
        private Color _color = Color.white;

        public virtual Color color
        {
            get => _color;
            set => _color = value;
        }

        public virtual bool raycastTarget { get; set; } = true;

        public RectTransform rectTransform => transform as RectTransform;

        public virtual void SetAllDirty()
        {
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetVerticesDirty() { }
        public virtual void SetMaterialDirty() { }
        public virtual void SetNativeSize() { }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable { get; set; } = true;
    }

    public class Image : MaskableGraphic
    {
        public enum Type
        {
            Simple,
            Sliced,
            Tiled,
            Filled
        }

        public enum FillMethod
        {
            Horizontal,
            Vertical,
            Radial90,
            Radial180,
            Radial360
        }

        private float _fillAmount = 1f;

        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get; set; }
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public bool preserveAspect { get; set; }

        public float fillAmount
        {
            get => _fillAmount;
            set => _fillAmount = value < 0f ? 0f : value > 1f ? 1f : value;
        }

        // Blank sprites carry no pixel size, so the rect keeps its size.
        public override void SetNativeSize() { }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
    }
}
