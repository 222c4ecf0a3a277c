// Stand-in for the sproto runtime's SprotoTypeFieldOP: the presence set of a message's fields,
// indexed by tag (a setter marks its tag, encode writes only marked tags).
using System;

namespace Sproto
{
    public class SprotoTypeFieldOP
    {
        private bool[] _fields;

        public SprotoTypeFieldOP(int max_field_count)
        {
            _fields = new bool[Math.Max(max_field_count, 0)];
        }

        public bool has_field(int tag)
        {
            return tag >= 0 && tag < _fields.Length && _fields[tag];
        }

        public void set_field(int tag, bool value)
        {
            if (tag >= _fields.Length)
                Array.Resize(ref _fields, tag + 1);
            _fields[tag] = value;
        }

        public void clear()
        {
            Array.Clear(_fields, 0, _fields.Length);
        }
    }
}
