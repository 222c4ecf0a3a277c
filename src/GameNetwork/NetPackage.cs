/*
 * The message framing both ends use: a frame is a 2-byte big-endian length followed by the
 * sproto 0-packed package header (type, session) and body. A request carries type (and a session
 * when it expects a response), a response carries only the request's session, a push only type.
 */
using System.IO;
using Sproto;
using SprotoType;

namespace GameNetwork
{
    public static class NetPackage
    {
        /// <summary>Encodes header and body (body may be null) and packs them.</summary>
        public static byte[] Pack(package header, SprotoTypeBase body)
        {
            SprotoStream stream = new SprotoStream();
            header.encode(stream);
            body?.encode(stream);
            return SprotoPack.pack(stream.Buffer, 0, stream.Position);
        }

        /// <summary>Unpacks a frame's payload and decodes its header; the body starts at bodyOffset in data.</summary>
        public static package Unpack(byte[] payload, out byte[] data, out int bodyOffset)
        {
            data = SprotoPack.unpack(payload, 0, payload.Length);
            package header = new package();
            bodyOffset = header.init(data, 0);
            return header;
        }

        public static void WriteFrame(Stream stream, byte[] payload)
        {
            if (payload.Length > ushort.MaxValue)
                SprotoTypeSize.error("message too long: " + payload.Length);
            byte[] frame = new byte[payload.Length + 2];
            frame[0] = (byte)(payload.Length >> 8);
            frame[1] = (byte)payload.Length;
            payload.CopyTo(frame, 2);
            stream.Write(frame, 0, frame.Length);
        }

        /// <summary>Blocks until a whole frame arrived; returns its payload, or null when the stream ended.</summary>
        public static byte[] ReadFrame(Stream stream)
        {
            byte[] head = new byte[2];
            if (!ReadAll(stream, head))
                return null;
            int length = (head[0] << 8) | head[1];
            byte[] payload = new byte[length];
            return ReadAll(stream, payload) ? payload : null;
        }

        private static bool ReadAll(Stream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                    return false;
                read += n;
            }
            return true;
        }
    }
}
