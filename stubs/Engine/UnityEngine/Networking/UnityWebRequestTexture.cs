// Stand-in for Unity's UnityWebRequestTexture and DownloadHandlerTexture: the image is downloaded for real but
// not decoded; the texture is blank.
namespace UnityEngine.Networking
{
    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) =>
            new UnityWebRequest(uri, "GET", new DownloadHandlerTexture(), null);
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture => new Texture2D(0, 0);

        public static Texture2D GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerTexture)?.texture;
    }
}
