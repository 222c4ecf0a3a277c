// Stand-in for the sproto runtime's 0-pack: the whole encoded package is cut into 8-byte groups
// (the last one padded with zeros); each group becomes a bitmap byte of its non-zero bytes
// followed by those bytes. Bitmap 0xFF is followed by a count N and (N+1)*8 raw bytes, so runs of
// dense groups are copied as they are.
using System;

namespace Sproto
{
    public static class SprotoPack
    {
        public static byte[] pack(byte[] data, int offset, int count)
        {
            SprotoStream output = new SprotoStream(count + count / 8 + 16);
            byte[] group = new byte[8];
            int end = offset + count;
            int pos = offset;
            while (pos < end)
            {
                int bitmap = ReadGroup(data, pos, end, group, out int nonZero);
                if (bitmap != 0xff)
                {
                    output.WriteByte((byte)bitmap);
                    for (int i = 0; i < 8; i++)
                    {
                        if (group[i] != 0)
                            output.WriteByte(group[i]);
                    }
                    pos += 8;
                    continue;
                }
                // a run of raw groups: this full one and the following dense ones (6+ non-zero bytes)
                int runStart = pos;
                int groups = 1;
                pos += 8;
                while (groups < 256 && pos < end)
                {
                    ReadGroup(data, pos, end, group, out nonZero);
                    if (nonZero < 6)
                        break;
                    groups++;
                    pos += 8;
                }
                output.WriteByte(0xff);
                output.WriteByte((byte)(groups - 1));
                for (int i = 0; i < groups * 8; i++)
                {
                    int src = runStart + i;
                    output.WriteByte(src < end ? data[src] : (byte)0);
                }
            }
            return output.ToArray();
        }

        private static int ReadGroup(byte[] data, int pos, int end, byte[] group, out int nonZero)
        {
            int bitmap = 0;
            nonZero = 0;
            for (int i = 0; i < 8; i++)
            {
                group[i] = pos + i < end ? data[pos + i] : (byte)0;
                if (group[i] != 0)
                {
                    bitmap |= 1 << i;
                    nonZero++;
                }
            }
            return bitmap;
        }

        public static byte[] unpack(byte[] data, int offset, int count)
        {
            SprotoStream output = new SprotoStream(count * 2);
            int end = offset + count;
            int pos = offset;
            while (pos < end)
            {
                int bitmap = data[pos++];
                if (bitmap == 0xff)
                {
                    if (pos >= end)
                        SprotoTypeSize.error("sproto: packed run without count");
                    int length = (data[pos++] + 1) * 8;
                    if (pos + length > end)
                        SprotoTypeSize.error("sproto: packed run out of range");
                    output.Write(data, pos, length);
                    pos += length;
                    continue;
                }
                for (int i = 0; i < 8; i++)
                {
                    if ((bitmap & (1 << i)) == 0)
                    {
                        output.WriteByte(0);
                        continue;
                    }
                    if (pos >= end)
                        SprotoTypeSize.error("sproto: packed group out of range");
                    output.WriteByte(data[pos++]);
                }
            }
            return output.ToArray();
        }
    }
}
