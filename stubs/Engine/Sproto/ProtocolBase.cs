// Stand-in for the sproto runtime's ProtocolBase and ProtocolFunctionDictionary: the tag table of
// one direction (C2SProtocol / S2CProtocol in src/RPC.cs). Each tag ties, when the message has
// them, a request and a response body type; GetTag finds a request type's tag.
using System;
using System.Collections.Generic;

namespace Sproto
{
    public abstract class ProtocolBase
    {
        public ProtocolFunctionDictionary Protocol = new ProtocolFunctionDictionary();
    }

    public class ProtocolFunctionDictionary
    {
        private class MetaInfo
        {
            public Func<SprotoTypeBase> NewRequest;
            public Func<SprotoTypeBase> NewResponse;
        }

        private readonly Dictionary<int, MetaInfo> _byTag = new Dictionary<int, MetaInfo>();
        private readonly Dictionary<Type, int> _tagByType = new Dictionary<Type, int>();

        private MetaInfo Get(int tag)
        {
            if (!_byTag.TryGetValue(tag, out MetaInfo info))
            {
                info = new MetaInfo();
                _byTag.Add(tag, info);
            }
            return info;
        }

        public void SetProtocol<T>(int tag)
        {
            Get(tag);
        }

        public void SetRequest<T>(int tag) where T : SprotoTypeBase, new()
        {
            MetaInfo info = Get(tag);
            info.NewRequest = () => new T();
            _tagByType[typeof(T)] = tag;
        }

        public void SetResponse<T>(int tag) where T : SprotoTypeBase, new()
        {
            MetaInfo info = Get(tag);
            info.NewResponse = () => new T();
        }

        /// <summary>Tag of a request type; -1 when the type is not in the table.</summary>
        public int GetTag(Type type)
        {
            return type != null && _tagByType.TryGetValue(type, out int tag) ? tag : -1;
        }

        public bool HasResponse(int tag)
        {
            return _byTag.TryGetValue(tag, out MetaInfo info) && info.NewResponse != null;
        }

        /// <summary>Decodes the request body of tag at offset; null when the tag has no request type.</summary>
        public SprotoTypeBase GenRequest(int tag, byte[] data, int offset)
        {
            if (!_byTag.TryGetValue(tag, out MetaInfo info) || info.NewRequest == null)
                return null;
            SprotoTypeBase obj = info.NewRequest();
            obj.init(data, offset);
            return obj;
        }

        /// <summary>Decodes the response body of tag at offset; null when the tag has no response type.</summary>
        public SprotoTypeBase GenResponse(int tag, byte[] data, int offset)
        {
            if (!_byTag.TryGetValue(tag, out MetaInfo info) || info.NewResponse == null)
                return null;
            SprotoTypeBase obj = info.NewResponse();
            obj.init(data, offset);
            return obj;
        }
    }
}
