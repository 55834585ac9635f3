using System;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("EmailAndParser.Tests")]

namespace Licensing
{
    // The options a licence carries, kept in KeyContainer.StateFlags (first field of the licence).
    [Flags]
    internal enum PermissionFlags : uint
    {
        Flag1 = 1u << 0, Flag2 = 1u << 1, Flag4 = 1u << 2, Flag8 = 1u << 3,
        Flag16 = 1u << 4, Flag32 = 1u << 5, Flag64 = 1u << 6, Flag128 = 1u << 7,
        Flag256 = 1u << 8, Flag512 = 1u << 9, Flag1024 = 1u << 10, Flag2048 = 1u << 11,
        Flag4096 = 1u << 12, Flag8192 = 1u << 13, Flag16384 = 1u << 14, Flag32768 = 1u << 15,
        Flag65536 = 1u << 16, Flag131072 = 1u << 17, Flag262144 = 1u << 18, Flag524288 = 1u << 19,
        Flag1048576 = 1u << 20, Flag2097152 = 1u << 21, Flag4194304 = 1u << 22, Flag8388608 = 1u << 23,
        Flag16777216 = 1u << 24, Flag33554432 = 1u << 25, Flag67108864 = 1u << 26, Flag134217728 = 1u << 27,
        Flag268435456 = 1u << 28, Flag536870912 = 1u << 29, Flag1073741824 = 1u << 30, Flag2147483648 = 1u << 31,
        Flags2And4 = Flag2 | Flag4,
        CombinedMaskA = Flag512 | Flag1024 | Flag2048
    }

    // The result of KeyContainer.EvaluateLicenseState: None is a licence in force; each bit a
    // reason it is not. Bit0: container released; Bit1: a licence file that does not load or
    // verify; Bit2: no licence loaded; Bit6: licence file removed or replaced while running;
    // Bit18: a trial licence; the others as EvaluateLicenseState sets them.
    [Flags]
    internal enum ValueFlags
    {
        None = 0,
        Bit0 = 1 << 0, Bit1 = 1 << 1, Bit2 = 1 << 2, Bit3 = 1 << 3, Bit4 = 1 << 4, Bit5 = 1 << 5,
        Bit6 = 1 << 6, Bit7 = 1 << 7, Bit8 = 1 << 8, Bit9 = 1 << 9, Bit10 = 1 << 10, Bit11 = 1 << 11,
        Bit12 = 1 << 12, Bit13 = 1 << 13, Bit14 = 1 << 14, Bit15 = 1 << 15, Bit16 = 1 << 16,
        Bit17 = 1 << 17, Bit18 = 1 << 18, Bit19 = 1 << 19, Bit20 = 1 << 20, Bit21 = 1 << 21,
        Bit22 = 1 << 22, Bit23 = 1 << 23, Bit24 = 1 << 24
    }

    // Which parts of an assembly name MatchesAssemblyName compares.
    [Flags]
    internal enum ConnectionFlags
    {
        None = 0, Flag1 = 1, Flag2 = 2, Flag4 = 4, Flag8 = 8, Flag16 = 16, Flag64 = 64
    }

    [Flags]
    internal enum RetryPolicy
    {
        None = 0, Once = 1
    }
}
