// Stand-in for YooAsset's AssetInfo: the path and type of one asset found by tag.
using System;

namespace YooAsset
{
    public class AssetInfo
    {
        internal AssetInfo(string assetPath, Type assetType)
        {
            AssetPath = assetPath;
            AssetType = assetType;
        }

        public string AssetPath { get; }

        public Type AssetType { get; }
    }
}
