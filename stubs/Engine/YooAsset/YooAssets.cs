// Stand-in for YooAsset's YooAssets entry point: resolves a location by file name under RootPath (default
// <app>/assets). ScriptableObject assets are read from <stem>.json; GameObjects, sprites, textures, audio and
// video clips are blank placeholders. Async handles finish on a later engine frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

namespace YooAsset
{
    public static class YooAssets
    {
        private static readonly Dictionary<string, Type> _typesByName = new Dictionary<string, Type>();

        public static string RootPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "assets");

        /// <summary>Nothing to set up: files are read straight from RootPath.</summary>
        public static void Initialize()
        {
        }

        #region Asset infos

        /// <summary>
        /// One AssetInfo per file in RootPath/&lt;tag&gt;. A .json file stands for the ScriptableObject class named
        /// after its stem, with the path "Assets/GameRes/&lt;Tag&gt;/&lt;stem&gt;.asset".
        /// </summary>
        public static AssetInfo[] GetAssetInfos(string tag)
        {
            string folder = Path.Combine(RootPath, tag);
            if (!Directory.Exists(folder))
            {
                return Array.Empty<AssetInfo>();
            }
            string folderName = char.ToUpperInvariant(tag[0]) + tag.Substring(1);
            var infos = new List<AssetInfo>();
            foreach (string file in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal))
            {
                string stem = Path.GetFileNameWithoutExtension(file);
                bool isSetting = Path.GetExtension(file) == ".json";
                string fileName = isSetting ? stem + ".asset" : Path.GetFileName(file);
                Type type = FindType(stem, isSetting ? typeof(ScriptableObject) : typeof(UnityEngine.Object));
                infos.Add(new AssetInfo($"Assets/GameRes/{folderName}/{fileName}", type));
            }
            return infos.ToArray();
        }

        #endregion

        #region Loading

        public static AssetHandle LoadAssetAsync<TObject>(string location) where TObject : UnityEngine.Object =>
            LoadAssetAsync(location, typeof(TObject));

        public static AssetHandle LoadAssetAsync(AssetInfo assetInfo) => LoadAssetAsync(assetInfo.AssetPath, assetInfo.AssetType);

        public static AssetHandle LoadAssetAsync(string location, Type type) => Start(new AssetHandle(location, type), false);

        public static AssetHandle LoadAssetSync<TObject>(string location) where TObject : UnityEngine.Object =>
            LoadAssetSync(location, typeof(TObject));

        public static AssetHandle LoadAssetSync(string location, Type type) => Start(new AssetHandle(location, type), true);

        public static RawFileHandle LoadRawFileAsync(string location) => Start(new RawFileHandle(location), false);

        /// <summary>
        /// physicsMode, suspendLoad and priority are accepted and ignored, whereas in YooAsset
        /// suspendLoad keeps the loaded scene from activating until it is resumed.
        /// </summary>
        public static SceneHandle LoadSceneAsync(string location, LoadSceneMode sceneMode = LoadSceneMode.Single,
            LocalPhysicsMode physicsMode = LocalPhysicsMode.None, bool suspendLoad = false, uint priority = 100) =>
            Start(new SceneHandle(location, sceneMode), false);

        private static THandle Start<THandle>(THandle handle, bool sync) where THandle : HandleBase
        {
            handle.Start(sync);
            return handle;
        }

        #endregion

        #region Resolving

        /// <summary>The file under RootPath whose name equals the location's file name, else whose stem equals its stem.</summary>
        internal static string FindFile(string location)
        {
            if (!Directory.Exists(RootPath))
            {
                return null;
            }
            string name = Path.GetFileName(location);
            string stem = Path.GetFileNameWithoutExtension(location);
            string[] files = Directory.GetFiles(RootPath, "*", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            return files.FirstOrDefault(f => Path.GetFileName(f) == name)
                   ?? files.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == stem);
        }

        internal static UnityEngine.Object CreateAsset(string location, Type type)
        {
            string stem = Path.GetFileNameWithoutExtension(location);
            // With no type given, the stub guesses the type from the name. A location
            // "Assets/GameRes/Setting/AudioConfig.asset" loads AudioConfig.json if a
            // ScriptableObject class AudioConfig exists, and otherwise loads a placeholder
            // GameObject. YooAsset instead loads whatever object the asset holds.
            if (type == null || type == typeof(UnityEngine.Object))
            {
                type = FindType(stem, typeof(ScriptableObject)) ?? typeof(GameObject);
            }
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                return LoadSetting(location, stem, type);
            }
            if (type == typeof(GameObject))
            {
                return GameObject.CreatePlaceholderPrefab(stem);
            }
            if (type == typeof(Sprite))
            {
                return new Sprite(location);
            }
            if (type == typeof(Texture2D))
            {
                return new Texture2D(1, 1) { name = location };
            }
            if (type == typeof(AudioClip))
            {
                return new AudioClip(location);
            }
            if (type == typeof(VideoClip))
            {
                return new VideoClip(location);
            }
            // Any other type ends here. HandleBase.Finish logs the exception and AssetObject stays
            // null, unlike YooAsset, which loads any asset type its bundles hold.
            throw new NotSupportedException($"cannot load {location} as {type.Name}");
        }

        private static ScriptableObject LoadSetting(string location, string stem, Type type)
        {
            string file = FindFile(location) ?? throw new FileNotFoundException("asset not found: " + location);
            ScriptableObject asset = ScriptableObject.CreateInstance(type);
            JsonUtility.FromJsonOverwrite(File.ReadAllText(file), asset);
            asset.name = stem;
            return asset;
        }

        /// <summary>The non-abstract class of this assembly named <paramref name="name"/> that derives from baseType.</summary>
        private static Type FindType(string name, Type baseType)
        {
            if (!_typesByName.TryGetValue(name, out Type type))
            {
                type = typeof(YooAssets).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && !t.IsAbstract && typeof(UnityEngine.Object).IsAssignableFrom(t));
                _typesByName[name] = type;
            }
            return type != null && baseType.IsAssignableFrom(type) ? type : null;
        }

        #endregion
    }
}
