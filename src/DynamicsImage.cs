/*
 * Loads a sprite by path through YooAsset and shows it on a given Image, hiding the Image until
 * the sprite is ready. The component holds one handle and releases it when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using YooAsset;

public class DynamicsImage : MonoBehaviour
{
    public string imagePath;

    private AssetHandle loadHandle;

    public async void LoadSprite(Image _image, string path, bool isNativeSize = false)
    {
        if (_image == null)
        {
            return;
        }
        _image.enabled = false;
        // Releases the earlier handle, whatever its path.
        if (loadHandle != null)
        {
            loadHandle.Release();
        }
        imagePath = path;
        loadHandle = YooAssets.LoadAssetAsync<Sprite>(path);
        await loadHandle.Task;
        // The Image, or this component with its handle, may be destroyed while the load is awaited.
        if (_image == null || loadHandle == null)
        {
            return;
        }
        Sprite sprite = loadHandle.GetAssetObject<Sprite>();
        if (sprite == null)
        {
            return;
        }
        _image.sprite = sprite;
        if (isNativeSize)
        {
            _image.SetNativeSize();
        }
        _image.enabled = true;
    }

    private void OnDestroy()
    {
        if (loadHandle != null)
        {
            loadHandle.Release();
            loadHandle = null;
        }
    }
}
