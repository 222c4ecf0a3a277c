// Stand-in for Unity's textures, sprites and audio clips: blank placeholders with a name (and a size); nothing
// is decoded or drawn. The public constructors are stand-in only, for YooAsset and tests.
namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public void Release() { }
        public void DiscardContents() { }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0) =>
            new RenderTexture(width, height, depthBuffer);

        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite(texture.name);
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }
}
