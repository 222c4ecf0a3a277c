using System.Runtime.InteropServices;
using System;
using Sproto;
using UnityEngine;

namespace Sproto
{
    /// <summary>
    /// Union value
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct UnionValue
    {
        /// <summary>
        /// Integer value
        /// </summary>
        [FieldOffset(0)]
        public ulong integer_v;

        /// <summary>
        /// Double value
        /// </summary>
        [FieldOffset(0)]
        public double real_v;
    };
}
