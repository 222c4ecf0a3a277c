// Stand-in for Unity's uGUI graphics (Graphic, MaskableGraphic, Image, RawImage): they hold their
// state (color, sprite, texture); nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // Mesh builder handed to OnPopulateMesh; the stand-in builds no mesh.
    public class VertexHelper
    {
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

        public RectTransform rectTransform => transform as RectTransform;

        public virtual void SetNativeSize() { }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }

        // Blank sprites carry no pixel size, so the rect keeps its size.
        public override void SetNativeSize() { }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }
}
