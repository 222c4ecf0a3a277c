// Stand-in for Unity's UnityEngine.Canvas, CanvasGroup and Camera: settings only; nothing is drawn.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public string sortingLayerName { get; set; } = "Default";
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    // Screen points are world points here (an overlay canvas without a projection).
    public sealed class Camera : Behaviour { }
}
