// Stand-in for the sproto runtime's SprotoTypeBase: the base of every generated message class in
// src/SprotoType. It owns the presence set and the serializer/deserializer the generated
// encode/decode call.

namespace Sproto
{
    public abstract class SprotoTypeBase
    {
        protected SprotoTypeFieldOP has_field;
        protected SprotoTypeSerialize serialize;
        protected SprotoTypeDeserialize deserialize;

        protected SprotoTypeBase(int max_field_count)
        {
            has_field = new SprotoTypeFieldOP(max_field_count);
            serialize = new SprotoTypeSerialize(max_field_count);
            deserialize = new SprotoTypeDeserialize();
        }

        /// <summary>Prepares reading buffer; the generated constructor then calls decode.</summary>
        protected SprotoTypeBase(int max_field_count, byte[] buffer) : this(max_field_count)
        {
            deserialize.init(buffer, 0);
        }

        /// <summary>Decodes the message starting at offset; returns the bytes it took.</summary>
        public int init(byte[] data, int offset = 0)
        {
            has_field.clear();
            deserialize.init(data, offset);
            decode();
            return deserialize.size();
        }

        public abstract int encode(SprotoStream stream);

        public byte[] encode()
        {
            SprotoStream stream = new SprotoStream();
            encode(stream);
            return stream.ToArray();
        }

        protected abstract void decode();
    }
}
