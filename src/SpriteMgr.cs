/*
 * Sets a UI Image from a sprite, texture or JPG texture path built by PathConst, handing the
 * loading to a DynamicsImage component on the image's object. A null Image is ignored.
 */
using YooAsset;
using UnityEngine.UI;
using UnityEngine;

public class SpriteMgr
{
    public static void SetSprite(Image img, string folderName, string spriteName, bool isDynamics = false, bool isNativeSize = false)
    {
        if (img == null)
        {
            return;
        }
        // GetOrAddComponent reuses a component already on the object, so repeated calls on one
        // image go through the same DynamicsImage.
        var dynamicImg = UIUtility.GetOrAddComponent<DynamicsImage>(img.gameObject);
        // isDynamics only affects which path PathConst builds.
        var imgPath = PathConst.GetUISpritePath(folderName, spriteName, isDynamics);
        dynamicImg.LoadSprite(img, imgPath, isNativeSize);
    }

    public static void SetTextureSprite(Image img,string spriteName, bool isNativeSize = false)
    {
        if (img == null)
        {
            return;
        }
        var dynamicImg = UIUtility.GetOrAddComponent<DynamicsImage>(img.gameObject);
        var imgPath = PathConst.GetUITexturePath(spriteName);
        dynamicImg.LoadSprite(img, imgPath, isNativeSize);
    }

    public static void SetTextureJpgSprite(Image img,string spriteName, bool isNativeSize = false)
    {
        if (img == null)
        {
            return;
        }
        var dynamicImg = UIUtility.GetOrAddComponent<DynamicsImage>(img.gameObject);
        var imgPath = PathConst.GetUITextureJpgPath(spriteName);
        dynamicImg.LoadSprite(img, imgPath, isNativeSize);
    }
}
