/*
 * Holds the Sproto size constants: 2-byte header and field slots, a 4-byte length, and a 16 MB
 * encode ceiling. It also provides error, which turns a message into a plain Exception.
 */
using System;

namespace Sproto
{
    public class SprotoTypeSize
    {
        public static readonly int sizeof_header = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UInt16)); //sizeof(short)
        public static readonly int sizeof_length = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UInt32)); //sizeof(int)
        public static readonly int sizeof_field = System.Runtime.InteropServices.Marshal.SizeOf(typeof(UInt16));  //sizeof(UInt16)
        public static readonly int encode_max_size = 1024 * 1024 * 16;//max pkg is 16mb

        public static void error(string info)
        {
            throw new Exception(info);
        }   
    }
}
