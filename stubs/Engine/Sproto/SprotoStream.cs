// Stand-in for the sproto runtime's SprotoStream: a growable byte buffer that encoded messages are
// written into (little-endian numbers, as the sproto wire format has them).
using System;

namespace Sproto
{
    public class SprotoStream
    {
        private byte[] _buffer;
        private int _position;

        public SprotoStream(int capacity = 128)
        {
            _buffer = new byte[Math.Max(capacity, 16)];
        }

        /// <summary>Bytes written so far.</summary>
        public int Position => _position;

        /// <summary>The underlying buffer; only the first Position bytes are meaningful.</summary>
        public byte[] Buffer => _buffer;

        public void Clear()
        {
            _position = 0;
        }

        public byte[] ToArray()
        {
            byte[] ret = new byte[_position];
            Array.Copy(_buffer, ret, _position);
            return ret;
        }

        private void Reserve(int count)
        {
            int need = _position + count;
            if (need > SprotoTypeSize.encode_max_size)
                SprotoTypeSize.error("sproto: encoded message exceeds " + SprotoTypeSize.encode_max_size + " bytes");
            if (need <= _buffer.Length)
                return;
            int size = _buffer.Length;
            while (size < need)
                size *= 2;
            Array.Resize(ref _buffer, size);
        }

        public void WriteByte(byte value)
        {
            Reserve(1);
            _buffer[_position++] = value;
        }

        public void Write(byte[] data, int offset, int count)
        {
            Reserve(count);
            Array.Copy(data, offset, _buffer, _position, count);
            _position += count;
        }

        public void WriteUInt16(int value)
        {
            Reserve(2);
            _buffer[_position++] = (byte)value;
            _buffer[_position++] = (byte)(value >> 8);
        }

        public void WriteInt32(int value)
        {
            Reserve(4);
            SetInt32(_position, value);
            _position += 4;
        }

        public void WriteInt64(long value)
        {
            WriteInt32((int)value);
            WriteInt32((int)(value >> 32));
        }

        /// <summary>Overwrites 4 bytes already written at pos (used to patch a length prefix).</summary>
        public void SetInt32(int pos, int value)
        {
            _buffer[pos] = (byte)value;
            _buffer[pos + 1] = (byte)(value >> 8);
            _buffer[pos + 2] = (byte)(value >> 16);
            _buffer[pos + 3] = (byte)(value >> 24);
        }
    }
}
