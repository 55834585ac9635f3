using System;
using System.Security.Cryptography;

namespace Licensing
{
    internal static class CryptoHelper
    {
        // CryptoAPI algorithm ids.
        internal const uint MD5 = 0x8003u, SHA1 = 0x8004u, SHA256 = 0x800cu, SHA384 = 0x800du, SHA512 = 0x800eu;

        internal static byte[] ComputeHash(byte[] data, uint algorithmId)
        {
            HashAlgorithm algorithm;
            switch (algorithmId)
            {
                case MD5: algorithm = System.Security.Cryptography.MD5.Create(); break;
                case SHA1: algorithm = System.Security.Cryptography.SHA1.Create(); break;
                case SHA256: algorithm = System.Security.Cryptography.SHA256.Create(); break;
                case SHA384: algorithm = System.Security.Cryptography.SHA384.Create(); break;
                case SHA512: algorithm = System.Security.Cryptography.SHA512.Create(); break;
                default: throw new ArgumentOutOfRangeException("algorithmId");
            }
            using (algorithm)
            {
                return algorithm.ComputeHash(data);
            }
        }

        // Digest a key signs: SHA-512 (64 bytes) for keys above 512 bits, SHA-1 (20) below; 0 for no key.
        internal static int GetDigestLength(byte[] keyBlob)
        {
            if (StringChecks.IsNullOrEmpty(keyBlob))
            {
                return 0;
            }
            Encryptor encryptor = new Encryptor();
            encryptor.Initialize(false, keyBlob[0] == 0 ? DefaultKeyFactory.CreateParameters(keyBlob) : AlternateKeyFactory.CreateParameters(keyBlob));
            return encryptor.GetBlockSize() > 64 ? 64 : 20;
        }

        // The licence verifies when its signature, opened with the product's public key, gives
        // the digest of its records.
        internal static bool VerifyKey(KeyContainer container, byte[] keyBlob)
        {
            if (StringChecks.IsNullOrEmpty(keyBlob) || StringChecks.IsNullOrEmpty(container.Payload) || StringChecks.IsNullOrEmpty(container.Signature))
            {
                return false;
            }
            try
            {
                byte[] digest = ComputeHash(container.Payload, GetDigestLength(keyBlob) == 64 ? SHA512 : SHA1);
                digest = CipherTransform.ToBigEndian(CipherTransform.FromBigEndian(digest, 0, digest.Length));
                byte[] signed = Encryptor.Decrypt(container.Signature, keyBlob);
                return signed.Length == digest.Length && StringChecks.BytesEqual(signed, 0, digest, 0, digest.Length);
            }
            catch
            {
                return false;
            }
        }

        internal static string ComputeLongToken(byte[] tokenBuffer, byte[] payload)
        {
            return Convert.ToBase64String(ComputeHash(Concat(tokenBuffer, payload), SHA512));
        }

        internal static string ComputeShortToken(byte[] tokenBuffer, byte[] payload)
        {
            return Convert.ToBase64String(ComputeHash(Concat(tokenBuffer, payload), SHA1));
        }

        private static byte[] Concat(byte[] a, byte[] b)
        {
            byte[] result = new byte[a.Length + b.Length];
            a.CopyTo(result, 0);
            b.CopyTo(result, a.Length);
            return result;
        }
    }
}
