/*
 * Declares opaque native layouts for a 24-byte vector buffer and a 32-byte Unicode string. Each
 * layout has copy and destroy hooks that hand the work to Module1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct NativeVectorBuffer
    {
        /// <summary>
        /// Only eight bytes are named, and the rest of the size comes from StructLayout Size, so
        /// full copies go through CopyFrom.
        /// </summary>
        private long _data;

        [SpecialName]
        public unsafe static void CopyFrom(NativeVectorBuffer* target, NativeVectorBuffer* source)
        {
            Module1.CopyVector(target, source);
        }

        [SpecialName]
        public unsafe static void Destroy(NativeVectorBuffer* target)
        {
            Module1.DestroyVector(target);
        }
    }
}

namespace Draco
{
    /// <summary> An internal struct for marshalling unicode string data 
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [UnsafeValueType]
    [NativeCppClass]
    internal struct unistring
    {
        private long _data;

        [SpecialName]
        public unsafe static void CopyFrom(unistring* target, unistring* source)
        {
            // TypeConverter.ConvertFromUnistring reinterprets this layout as
            // std.NativeStringBuffer, so the two 32-byte sizes must stay equal.
            Module1.CopyUnistring(target, source);
        }

        [SpecialName]
        public unsafe static void Destroy(unistring* target)
        {
            Module1.FreeUnistring(target);
        }
    }
}
