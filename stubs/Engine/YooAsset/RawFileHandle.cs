// Stand-in for YooAsset's RawFileHandle: the bytes of a file found under YooAssets.RootPath.
using System.IO;
using System.Text;

namespace YooAsset
{
    public sealed class RawFileHandle : HandleBase
    {
        private readonly string _location;
        private string _filePath;
        private byte[] _data;

        internal RawFileHandle(string location)
        {
            _location = location;
        }

        public byte[] GetRawFileData() => IsValid ? _data : null;

        public string GetRawFileText() => GetRawFileData() == null ? null : Encoding.UTF8.GetString(_data);

        internal override void Load()
        {
            _filePath = YooAssets.FindFile(_location) ?? throw new FileNotFoundException("raw file not found: " + _location);
            _data = File.ReadAllBytes(_filePath);
        }
    }
}
