/*
 * A graphic that draws nothing but still catches pointer events, so an object without an image
 * can be clicked (GuideView puts it on the copy of a guided button).
 */
using UnityEngine.UI;

public class EmptyRaycast : Graphic
{
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }
}
