using Licensing;
using System;
using System.Collections.Generic;
using System.Text;

namespace Licensing
{
    partial class KeyContainer
    {
        public string ComputeToken()
        {
            CheckState();
            try
            {
                if ((StateFlags & PermissionFlags.Flag134217728) != 0)
                {
                    return this.CachedResult;
                }
                PermissionFlags savedFlags = StateFlags;
                try
                {
                    if (Payload != null)
                    {
                        StateFlags &= PermissionFlags.Flag1 |
                                      PermissionFlags.Flag4 |
                                      PermissionFlags.Flag16 |
                                      PermissionFlags.Flag32 |
                                      PermissionFlags.Flag64 |
                                      PermissionFlags.Flag128 |
                                      PermissionFlags.Flag256 |
                                      PermissionFlags.Flag512 |
                                      PermissionFlags.Flag1024 |
                                      PermissionFlags.Flag2048 |
                                      PermissionFlags.Flag4096 |
                                      PermissionFlags.Flag8192 |
                                      PermissionFlags.Flag16384 |
                                      PermissionFlags.Flag32768 |
                                      PermissionFlags.Flag65536 |
                                      PermissionFlags.Flag131072 |
                                      PermissionFlags.Flag262144 |
                                      PermissionFlags.Flag524288 |
                                      PermissionFlags.Flag1048576 |
                                      PermissionFlags.Flag2097152 |
                                      PermissionFlags.Flag4194304 |
                                      PermissionFlags.Flag8388608 |
                                      PermissionFlags.Flag16777216 |
                                      PermissionFlags.Flag33554432 |
                                      PermissionFlags.Flag67108864 |
                                      PermissionFlags.Flag134217728 |
                                      PermissionFlags.Flag268435456 |
                                      PermissionFlags.Flag536870912 |
                                      PermissionFlags.Flag1073741824 |
                                      PermissionFlags.Flag2147483648;
                        StateFlags |= PermissionFlags.Flag4;
                        byte[] tokenBuffer = CreateTokenBuffer();
                        BitConverter.GetBytes((uint)StateFlags).CopyTo(tokenBuffer, 0);
                        return CryptoHelper.GetDigestLength(this.KeyBlob) == 64
                            ? CryptoHelper.ComputeLongToken(tokenBuffer, Payload)
                            : CryptoHelper.ComputeShortToken(tokenBuffer, Payload);
                    }
                }
                finally
                {
                    StateFlags = savedFlags;
                }
            }
            catch { }
            return string.Empty;
        }
    }
}
