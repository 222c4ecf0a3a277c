/*
 * Shows web images (avatars, QR codes) in UI Images. Each URL is downloaded once as a texture and
 * kept as a sprite; later requests for the same URL reuse it. The download runs as a coroutine on
 * GameMain, and an Image destroyed meanwhile is skipped.
 */
using System.Collections;
using System.Collections.Generic;
using Main;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class TextureMgr : Singleton<TextureMgr>
{
    private readonly Dictionary<string, Sprite> _sprites = new Dictionary<string, Sprite>();

    public void Set(Image image, string url)
    {
        if (_sprites.TryGetValue(url, out Sprite sprite))
        {
            image.sprite = sprite;
            return;
        }

        GameMain.Instance.StartCoroutine(Download(image, url));
    }

    private IEnumerator Download(Image image, string url)
    {
        UnityWebRequest www = UnityWebRequestTexture.GetTexture(url);
        yield return www.SendWebRequest();
        if (www.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError("图片下载失败：" + url + " " + www.error);
            yield break;
        }

        Texture2D texture = DownloadHandlerTexture.GetContent(www);
        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        _sprites[url] = sprite;
        if (image != null)
        {
            image.sprite = sprite;
        }
    }
}
