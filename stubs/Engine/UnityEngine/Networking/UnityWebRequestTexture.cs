// Stand-in for Unity's UnityWebRequestTexture and DownloadHandlerTexture: the image is downloaded for real but
// not decoded; the texture is blank, sized from a PNG header when there is one.
namespace UnityEngine.Networking
{
    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) =>
            new UnityWebRequest(uri, "GET", new DownloadHandlerTexture(), null);
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture
        {
            get
            {
                var d = data;
                bool png = d != null && d.Length >= 24 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G';
                return new Texture2D(png ? BigEndian(d, 16) : 0, png ? BigEndian(d, 20) : 0);
            }
        }

        private static int BigEndian(byte[] d, int i) => d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3];

        public static Texture2D GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerTexture)?.texture;
    }
}
