/*
 * Asset paths as YooAsset addresses them, all under Assets/GameRes. Settings are the
 * ScriptableObject assets of the "setting" tag.
 */

/// <summary>
/// 资源路径
/// </summary>
public static class PathConst
{
    /// <summary>
    /// ResRoot ends with a slash, so every getter adds its folder straight after it;
    /// GetScenePath("Main") gives "Assets/GameRes/Scene/Main.unity".
    /// </summary>
    private const string ResRoot = "Assets/GameRes/";

    public static string GetSettingPath(string name)
    {
        // The name is inserted as given; the ".asset" extension is added here, so callers pass the
        // bare asset name.
        return $"{ResRoot}Setting/{name}.asset";
    }

    public static string GetScenePath(string name)
    {
        return $"{ResRoot}Scene/{name}.unity";
    }

    public static string GetVideoPath(string name)
    {
        return $"{ResRoot}Video/{name}.mp4";
    }

    public static string GetSoundPath(string name)
    {
        return $"{ResRoot}Sound/{name}.mp3";
    }

    /// <summary>
    /// 图集中的精灵；动态加载的精灵不进图集，放在 Dynamics 目录
    /// </summary>
    public static string GetUISpritePath(string folderName, string spriteName, bool isDynamics)
    {
        // isDynamics picks only the folder, and the same folderName/spriteName tail follows it:
        // ("Main", "icon", true) gives "Assets/GameRes/UI/Dynamics/Main/icon.png".
        return isDynamics
            ? $"{ResRoot}UI/Dynamics/{folderName}/{spriteName}.png"
            : $"{ResRoot}UI/Atlas/{folderName}/{spriteName}.png";
    }

    public static string GetUITexturePath(string name)
    {
        return $"{ResRoot}UI/Texture/{name}.png";
    }

    /// <summary>
    /// This uses the same folder as GetUITexturePath and differs only in the ".jpg" extension, so
    /// the caller must pick the getter that matches the file's format.
    /// </summary>
    public static string GetUITextureJpgPath(string name)
    {
        return $"{ResRoot}UI/Texture/{name}.jpg";
    }

    public static string GetEffectPath(string name)
    {
        return $"{ResRoot}Effect/{name}.prefab";
    }

    public static string GetItemPath(string name)
    {
        return $"{ResRoot}Item/{name}.prefab";
    }
}
