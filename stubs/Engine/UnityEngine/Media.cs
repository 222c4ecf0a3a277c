// Stand-in for Unity's textures, sprites and audio clips: blank placeholders with a name (and a size); nothing
// is decoded or drawn. The public constructors are stand-in only, for YooAsset and tests.
using System.Collections.Generic;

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
        private static readonly List<RenderTexture> _pool = new List<RenderTexture>();
        private readonly int _depth;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            _depth = depth;
        }

        public void Release() { }
        public void DiscardContents() { }

        // Reuses a texture of the same size handed back through ReleaseTemporary.
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0)
        {
            var i = _pool.FindIndex(t => t.width == width && t.height == height && t._depth == depthBuffer);
            if (i < 0) return new RenderTexture(width, height, depthBuffer);
            var rt = _pool[i];
            _pool.RemoveAt(i);
            return rt;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp && !_pool.Contains(temp)) _pool.Add(temp);
        }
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
