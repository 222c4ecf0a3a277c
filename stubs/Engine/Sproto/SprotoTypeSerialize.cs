// Stand-in for the sproto runtime's SprotoTypeSerialize: writes one message in the sproto wire
// format. Header = field count (uint16) + one uint16 slot per field; a slot (v+1)*2 holds a small
// integer inline, 0 means "value in the data part", an odd slot 2n-1 skips n tags.
// The data part holds, per data field in slot order, a uint32 length and the bytes: an integer
// as 4 or 8 bytes, a string as UTF-8, a message as its encoding, an array as its elements
// (integer arrays start with one byte giving the element size 4 or 8). All numbers little-endian.
using System;
using System.Collections.Generic;
using System.Text;

namespace Sproto
{
    public class SprotoTypeSerialize
    {
        private readonly List<int> _slots;
        private readonly SprotoStream _data = new SprotoStream();
        private SprotoStream _stream;
        private int _begin;
        private int _lastTag;

        public SprotoTypeSerialize(int max_field_count)
        {
            _slots = new List<int>(Math.Max(max_field_count, 0));
        }

        public void open(SprotoStream stream)
        {
            _stream = stream;
            _begin = stream.Position;
            _slots.Clear();
            _data.Clear();
            _lastTag = -1;
        }

        /// <summary>Writes header and data part to the stream; returns the message size.</summary>
        public int close()
        {
            _stream.WriteUInt16(_slots.Count);
            foreach (int slot in _slots)
                _stream.WriteUInt16(slot);
            _stream.Write(_data.Buffer, 0, _data.Position);
            return _stream.Position - _begin;
        }

        private void AddSlot(int tag, int value)
        {
            int skip = tag - _lastTag - 1;
            if (skip < 0)
                SprotoTypeSize.error("sproto: tag " + tag + " written out of order");
            if (skip > 0)
                _slots.Add(skip * 2 - 1);
            _slots.Add(value);
            _lastTag = tag;
        }

        // Starts a data-part field; returns where its length goes.
        private int BeginData(int tag)
        {
            AddSlot(tag, 0);
            int pos = _data.Position;
            _data.WriteInt32(0);
            return pos;
        }

        private void EndData(int lengthPos)
        {
            _data.SetInt32(lengthPos, _data.Position - lengthPos - 4);
        }

        private static bool FitsInt32(long value)
        {
            return value >= int.MinValue && value <= int.MaxValue;
        }

        public void write_integer(long value, int tag)
        {
            if (value >= 0 && value < 0x7fff)
            {
                AddSlot(tag, (int)(value + 1) * 2);
                return;
            }
            int pos = BeginData(tag);
            if (FitsInt32(value))
                _data.WriteInt32((int)value);
            else
                _data.WriteInt64(value);
            EndData(pos);
        }

        public void write_integer(List<long> values, int tag)
        {
            int pos = BeginData(tag);
            if (values != null && values.Count > 0)
            {
                bool small = values.TrueForAll(FitsInt32);
                _data.WriteByte((byte)(small ? 4 : 8));
                foreach (long v in values)
                {
                    if (small)
                        _data.WriteInt32((int)v);
                    else
                        _data.WriteInt64(v);
                }
            }
            EndData(pos);
        }

        public void write_string(string value, int tag)
        {
            int pos = BeginData(tag);
            WriteUtf8(value);
            EndData(pos);
        }

        private void WriteUtf8(string value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            _data.Write(bytes, 0, bytes.Length);
        }

        public void write_obj(SprotoTypeBase obj, int tag)
        {
            int pos = BeginData(tag);
            WriteObj(obj);
            EndData(pos);
        }

        public void write_obj<T>(List<T> objs, int tag) where T : SprotoTypeBase
        {
            int pos = BeginData(tag);
            if (objs != null)
            {
                foreach (T obj in objs)
                {
                    int itemPos = _data.Position;
                    _data.WriteInt32(0);
                    WriteObj(obj);
                    EndData(itemPos);
                }
            }
            EndData(pos);
        }

        // A null message is written as an empty one (no fields).
        private void WriteObj(SprotoTypeBase obj)
        {
            if (obj == null)
                _data.WriteUInt16(0);
            else
                obj.encode(_data);
        }
    }
}
