// Stand-in for Nino's serialization attributes: mark the table row classes and their members.
using System;

namespace Nino.Serialization
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public sealed class NinoSerializeAttribute : Attribute
    {
        public NinoSerializeAttribute(bool autoCollect = true)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class NinoMemberAttribute : Attribute
    {
        public NinoMemberAttribute(ushort index)
        {
        }
    }
}
