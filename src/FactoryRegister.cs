/*
 * Registers every asset tagged battle with GameObjectFactory in the background, all at once, and
 * sets IsInit to true only after every registration has finished.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using YooAsset;


public class FactoryRegister
{
    private static bool IsInit = false;

    public static void Initialize()
    {
        IsInit = false;
        // This is not awaited; if a registration fails, IsInit stays false.
        AutoRegister().Forget();
    }

    private static async UniTask AutoRegister()
    {
        //获取资源文件
        var assetInfos = YooAssets.GetAssetInfos("battle");
        var autoUniTaskList = new List<UniTask>();

        foreach (var assetInfo in assetInfos)
        {
            autoUniTaskList.Add(GameObjectFactory.RegisterAsync(assetInfo.AssetPath));
        }

        await UniTask.WhenAll(autoUniTaskList);
        IsInit = true;
    }
}
