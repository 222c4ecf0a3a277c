// Stand-in for YooAsset's AssetHandle: holds the loaded object (a settings ScriptableObject read from JSON or a
// blank placeholder) and instantiates GameObject templates.
using System;
using UnityEngine;

namespace YooAsset
{
    public sealed class AssetHandle : HandleBase
    {
        private readonly string _location;
        private readonly Type _type;
        private UnityEngine.Object _asset;

        internal AssetHandle(string location, Type type)
        {
            _location = location;
            _type = type;
        }

        /// <summary>Null once the handle is released or when the load failed.</summary>
        public UnityEngine.Object AssetObject => IsValid ? _asset : null;

        public TAsset GetAssetObject<TAsset>() where TAsset : UnityEngine.Object => AssetObject as TAsset;

        public GameObject InstantiateSync()
        {
            GameObject template = AssetObject as GameObject;
            if (template == null)
            {
                return null;
            }
            return UnityEngine.Object.Instantiate(template);
        }

        internal override void Load()
        {
            _asset = YooAssets.CreateAsset(_location, _type);
        }
    }
}
