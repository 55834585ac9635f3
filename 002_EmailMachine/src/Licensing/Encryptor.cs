/*
 * Runs a CipherTransform over byte arrays chunk by chunk to encrypt or decrypt them, and generates
 * key pairs. The static Encrypt and Decrypt each build their own instance, pick a parameter
 * factory from the key and call Initialize with the direction. They then split the data into
 * block-size chunks, pass each through TransformChunk and concatenate the results.
 */
using System;

namespace Licensing
{
	internal class Encryptor
	{
		private CipherTransform transform;
		internal string Label
		{
			get
			{
				return StringTable.GetString(16586);
			}
		}

		/// <summary>
		/// The transform is created once and reused; Initialize must run before GetBlockSize,
		/// GetOutputSize or TransformChunk, which all rely on it.
		/// </summary>
		internal void Initialize(bool forEncryption, CipherParameters parameters)
		{
			if (transform == null)
			{
				transform = new CipherTransform();
			}
			transform.Initialize(forEncryption, parameters);
		}

		internal int GetBlockSize()
		{
			return transform.GetBlockSize();
		}

		internal int GetOutputSize()
		{
			return transform.GetOutputSize();
		}

		internal byte[] TransformChunk(byte[] input, int offset, int length)
		{
			if (transform == null)
			{
				throw new InvalidOperationException(StringTable.GetString(16593));
			}
			return transform.ConvertOutput(transform.TransformChunk(transform.ConvertInput(input, offset, length)));
		}

		internal static BooleanPair GenerateRandomKey(int strength)
		{
			KeyGenerator keyGenerator = new KeyGenerator();
			// strength is passed through to RandomBytesSource, which draws its bytes from
			// RNGCryptoServiceProvider.
			keyGenerator.Initialize(new RandomBytesSource(new System.Security.Cryptography.RNGCryptoServiceProvider(), strength));
			BooleanPair keyPair = keyGenerator.GenerateKeyPair();
			return keyPair;
		}

		internal static byte[] Encrypt(byte[] data, byte[] key)
		{
			Encryptor encryptor = new Encryptor();
			CipherParameters parameters;
			// A zero first byte selects DefaultKeyFactory and any other value AlternateKeyFactory,
			// so key must hold at least one byte.
			if (key[0] == 0)
			{
				parameters = DefaultKeyFactory.CreateParameters(key);
			}
			else
			{
				parameters = AlternateKeyFactory.CreateParameters(key);
			}
			encryptor.Initialize(true, parameters);
			int blockSize = encryptor.GetBlockSize();
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
			int offset = 0;
			// Chunks are blockSize long except the last: 40 bytes with a block size of 16 go
			// through as 16, 16 and 8. Empty data returns an empty array without transforming
			// anything.
			while (offset < data.Length)
			{
				int count = Math.Min(blockSize, data.Length - offset);
				arrayList.AddRange(encryptor.TransformChunk(data, offset, count));
				offset += blockSize;
			}
			return (byte[])arrayList.ToArray(typeof(byte));
		}

		internal static byte[] Decrypt(byte[] data, byte[] key)
		{
			Encryptor encryptor = new Encryptor();
			CipherParameters parameters;
			// Same key choice and chunking as Encrypt, with Initialize given false.
			if (key[0] == 0)
			{
				parameters = DefaultKeyFactory.CreateParameters(key);
			}
			else
			{
				parameters = AlternateKeyFactory.CreateParameters(key);
			}
			encryptor.Initialize(false, parameters);
			int blockSize = encryptor.GetBlockSize();
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
			int offset = 0;
			while (offset < data.Length)
			{
				int count = Math.Min(blockSize, data.Length - offset);
				arrayList.AddRange(encryptor.TransformChunk(data, offset, count));
				offset += blockSize;
			}
			return (byte[])arrayList.ToArray(typeof(byte));
		}
	}
}
