using System;
using System.IO;
using System.Numerics;
using System.Security.Cryptography;

namespace Licensing
{
    // RSA key: a modulus and one exponent (the public one, or the private one).
    internal class CipherParameters
    {
        internal BigInteger Modulus;
        internal BigInteger Exponent;

        internal CipherParameters(byte[] modulus, byte[] exponent)
        {
            Modulus = CipherTransform.FromBigEndian(modulus, 0, modulus.Length);
            Exponent = CipherTransform.FromBigEndian(exponent, 0, exponent.Length);
        }
    }

    // Raw RSA over blocks: Encryptor cuts the data into GetBlockSize() pieces.
    internal class CipherTransform
    {
        private bool forEncryption;
        private CipherParameters parameters;

        internal void Initialize(bool forEncryption, CipherParameters parameters)
        {
            this.forEncryption = forEncryption;
            this.parameters = parameters;
        }

        private int ModulusBits()
        {
            byte[] bytes = parameters.Modulus.ToByteArray();
            int last = bytes.Length - 1;
            while (last > 0 && bytes[last] == 0)
            {
                last--;
            }
            int bits = last * 8;
            for (int b = bytes[last]; b != 0; b >>= 1)
            {
                bits++;
            }
            return bits;
        }

        // Input block: one byte less than the modulus when encrypting, so every block is below it.
        internal int GetBlockSize()
        {
            int bits = ModulusBits();
            return forEncryption ? (bits - 1) / 8 : (bits + 7) / 8;
        }

        internal int GetOutputSize()
        {
            int bits = ModulusBits();
            return forEncryption ? (bits + 7) / 8 : (bits - 1) / 8;
        }

        internal BigInteger ConvertInput(byte[] input, int offset, int length)
        {
            if (length > (ModulusBits() + 7) / 8)
            {
                throw new ArgumentOutOfRangeException("length");
            }
            BigInteger value = FromBigEndian(input, offset, length);
            if (value >= parameters.Modulus)
            {
                throw new ArgumentOutOfRangeException("input");
            }
            return value;
        }

        internal BigInteger TransformChunk(BigInteger input)
        {
            return BigInteger.ModPow(input, parameters.Exponent, parameters.Modulus);
        }

        // Encrypted blocks keep their full size; decrypted ones lose their leading zeros.
        internal byte[] ConvertOutput(BigInteger output)
        {
            byte[] bytes = ToBigEndian(output);
            if (forEncryption && bytes.Length < GetOutputSize())
            {
                byte[] padded = new byte[GetOutputSize()];
                bytes.CopyTo(padded, padded.Length - bytes.Length);
                return padded;
            }
            return bytes;
        }

        internal static BigInteger FromBigEndian(byte[] data, int offset, int length)
        {
            byte[] little = new byte[length + 1];
            for (int i = 0; i < length; i++)
            {
                little[i] = data[offset + length - 1 - i];
            }
            return new BigInteger(little);
        }

        internal static byte[] ToBigEndian(BigInteger value)
        {
            byte[] little = value.ToByteArray();
            int length = little.Length;
            while (length > 0 && little[length - 1] == 0)
            {
                length--;
            }
            byte[] big = new byte[length];
            for (int i = 0; i < length; i++)
            {
                big[i] = little[length - 1 - i];
            }
            return big;
        }
    }

    // A generated key pair, each half a key blob Encryptor.Encrypt/Decrypt take.
    internal class BooleanPair
    {
        internal byte[] Public;
        internal byte[] Private;
    }

    internal class RandomBytesSource
    {
        internal RandomNumberGenerator Random;
        internal int Strength;

        internal RandomBytesSource(RandomNumberGenerator random, int strength)
        {
            Random = random;
            Strength = strength;
        }
    }

    // Makes an RSA key pair of the source's strength in bits, as CryptoAPI key blobs.
    internal class KeyGenerator
    {
        private RandomBytesSource source;

        internal void Initialize(RandomBytesSource source)
        {
            this.source = source;
        }

        internal BooleanPair GenerateKeyPair()
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(source.Strength))
            {
                BooleanPair pair = new BooleanPair();
                pair.Public = rsa.ExportCspBlob(false);
                pair.Private = rsa.ExportCspBlob(true);
                return pair;
            }
        }
    }

    // Key blob starting with 0: [0], then the modulus and the exponent, each as a 4-byte
    // little-endian length and big-endian bytes.
    internal static class DefaultKeyFactory
    {
        internal static CipherParameters CreateParameters(byte[] key)
        {
            using (BinaryReader reader = new BinaryReader(new MemoryStream(key, 1, key.Length - 1)))
            {
                byte[] modulus = reader.ReadBytes(reader.ReadInt32());
                byte[] exponent = reader.ReadBytes(reader.ReadInt32());
                return new CipherParameters(modulus, exponent);
            }
        }
    }

    // Any other key blob: a CryptoAPI public (6) or private (7) RSA key blob.
    internal static class AlternateKeyFactory
    {
        internal static CipherParameters CreateParameters(byte[] key)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportCspBlob(key);
                bool isPrivate = key[0] == 7;
                RSAParameters p = rsa.ExportParameters(isPrivate);
                return new CipherParameters(p.Modulus, isPrivate ? p.D : p.Exponent);
            }
        }
    }
}
