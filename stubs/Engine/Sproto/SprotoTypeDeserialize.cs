// Stand-in for the sproto runtime's SprotoTypeDeserialize: reads one message in the sproto wire
// format (see SprotoTypeSerialize). read_tag walks the header slots and returns the tag of the
// next present field (-1 at the end); the read_* call that follows takes that field's value.
using System;
using System.Collections.Generic;
using System.Text;

namespace Sproto
{
    public class SprotoTypeDeserialize
    {
        private byte[] _data;
        private int _begin;
        private int _fieldCount;
        private int _slotIndex;
        private int _nextTag;
        private int _value;       // current slot: 0 = value in the data part
        private bool _pending;    // current data-part field not read yet
        private int _dataPos;     // read cursor in the data part

        public SprotoTypeDeserialize()
        {
        }

        public void init(byte[] data, int offset = 0)
        {
            _data = data;
            _begin = offset;
            if (data == null || offset + SprotoTypeSize.sizeof_header > data.Length)
                SprotoTypeSize.error("sproto: message header out of range");
            _fieldCount = ReadUInt16(offset);
            _slotIndex = 0;
            _nextTag = 0;
            _value = 0;
            _pending = false;
            _dataPos = offset + SprotoTypeSize.sizeof_header + _fieldCount * SprotoTypeSize.sizeof_field;
            if (_dataPos > data.Length)
                SprotoTypeSize.error("sproto: field slots out of range");
        }

        /// <summary>Bytes taken by the message so far (all of it once every field was read).</summary>
        public int size()
        {
            if (_pending)
                read_unknow_data();
            return _dataPos - _begin;
        }

        public int read_tag()
        {
            if (_pending)
                read_unknow_data();
            while (_slotIndex < _fieldCount)
            {
                int v = ReadUInt16(_begin + SprotoTypeSize.sizeof_header + _slotIndex * SprotoTypeSize.sizeof_field);
                _slotIndex++;
                if ((v & 1) != 0)
                {
                    _nextTag += (v + 1) / 2;
                    continue;
                }
                _value = v;
                _pending = v == 0;
                return _nextTag++;
            }
            return -1;
        }

        public void read_unknow_data()
        {
            if (_pending)
                TakeData(out _, out _);
        }

        // Consumes the current data-part field: start and length of its bytes.
        private void TakeData(out int start, out int length)
        {
            if (!_pending)
                SprotoTypeSize.error("sproto: field has no data part");
            _pending = false;
            if (_dataPos + SprotoTypeSize.sizeof_length > _data.Length)
                SprotoTypeSize.error("sproto: data length out of range");
            length = ReadInt32(_dataPos);
            start = _dataPos + SprotoTypeSize.sizeof_length;
            if (length < 0 || start + length > _data.Length)
                SprotoTypeSize.error("sproto: data out of range");
            _dataPos = start + length;
        }

        public long read_integer()
        {
            if (_value != 0)
                return _value / 2 - 1;
            TakeData(out int start, out int length);
            return ReadNumber(start, length);
        }

        private long ReadNumber(int pos, int size)
        {
            if (size == 4)
                return ReadInt32(pos);
            if (size == 8)
                return (uint)ReadInt32(pos) | ((long)ReadInt32(pos + 4) << 32);
            SprotoTypeSize.error("sproto: integer of size " + size);
            return 0;
        }

        public List<long> read_integer_list()
        {
            TakeData(out int start, out int length);
            List<long> list = new List<long>();
            if (length == 0)
                return list;
            int size = _data[start];
            if ((length - 1) % size != 0)
                SprotoTypeSize.error("sproto: integer array length");
            for (int pos = start + 1; pos < start + length; pos += size)
                list.Add(ReadNumber(pos, size));
            return list;
        }

        public string read_string()
        {
            TakeData(out int start, out int length);
            return Encoding.UTF8.GetString(_data, start, length);
        }

        public T read_obj<T>() where T : SprotoTypeBase, new()
        {
            TakeData(out int start, out int length);
            T obj = new T();
            obj.init(_data, start);
            return obj;
        }

        public List<T> read_obj_list<T>() where T : SprotoTypeBase, new()
        {
            TakeData(out int start, out int length);
            List<T> list = new List<T>();
            int end = start + length;
            for (int pos = start; pos < end;)
            {
                int itemLength = ItemLength(pos, end);
                T obj = new T();
                obj.init(_data, pos + 4);
                list.Add(obj);
                pos += 4 + itemLength;
            }
            return list;
        }

        private int ItemLength(int pos, int end)
        {
            if (pos + 4 > end)
                SprotoTypeSize.error("sproto: array item out of range");
            int length = ReadInt32(pos);
            if (length < 0 || pos + 4 + length > end)
                SprotoTypeSize.error("sproto: array item out of range");
            return length;
        }

        private int ReadUInt16(int pos)
        {
            return _data[pos] | (_data[pos + 1] << 8);
        }

        private int ReadInt32(int pos)
        {
            return _data[pos] | (_data[pos + 1] << 8) | (_data[pos + 2] << 16) | (_data[pos + 3] << 24);
        }
    }
}
