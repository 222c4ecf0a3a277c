// Stand-in for YooAsset's RawFileHandle: the bytes of a file found under YooAssets.RootPath.
using System.IO;

namespace YooAsset
{
    /// <summary>
    /// A missing file throws in Load, so GetRawFileData returns null.
    /// </summary>
    public sealed class RawFileHandle : HandleBase
    {
        private readonly string _location;
        private byte[] _data;

        internal RawFileHandle(string location)
        {
            _location = location;
        }

        public byte[] GetRawFileData() => IsValid ? _data : null;

        internal override void Load()
        {
            string filePath = YooAssets.FindFile(_location) ?? throw new FileNotFoundException("raw file not found: " + _location);
            _data = File.ReadAllBytes(filePath);
        }
    }
}
