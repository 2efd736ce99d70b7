/*
 * Encrypts a byte array with AES under fixed static key and IV, after framing it as a 4-byte
 * length, the data, and its SHA-1 hash. Decrypt reverses that layout, rejecting lengths outside 1
 * to 10,000,000 and any hash mismatch with InvalidDataException.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace AutoGRAPHShell.UI.Classes
{
	public static class EncryptHandler
	{
		private static readonly byte[] EventIVArray;

		private static readonly byte[] EventKeyArray;

		private const int SaltLength = 20;

		private static readonly byte[] ChangeReportTitle;

		private static readonly byte[] ChangeReportBody;

		public static byte[] Encrypt(this byte[] data)
		{
			byte[] dataHash;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (Aes aes = Aes.Create())
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aes.CreateEncryptor(EventKeyArray, EventIVArray), CryptoStreamMode.Write))
					{
						// Example: 3 data bytes give 4 + 3 + 20 = 27 plaintext bytes, which AES
						// padding rounds to 32 bytes of output.
						byte[] lengthBytes = BitConverter.GetBytes(data.Length);
						cryptoStream.Write(lengthBytes, 0, 4);
						cryptoStream.Write(data, 0, data.Length);
						dataHash = SHA1.Create().ComputeHash(data);
						cryptoStream.Write(dataHash, 0, dataHash.Length);
						cryptoStream.FlushFinalBlock();
						// Read only after FlushFinalBlock, so the last padded block is included.
						return memoryStream.ToArray();
					}
				}
			}
		}

		public static byte[] Decrypt(this byte[] data)
		{
			using (MemoryStream stream = new MemoryStream(data))
			{
				using (Aes aes = Aes.Create())
				{
					using (CryptoStream cryptoStream = new CryptoStream(stream, aes.CreateDecryptor(EventKeyArray, EventIVArray), CryptoStreamMode.Read))
					{
						byte[] array = new byte[4];
						cryptoStream.Read(array, 0, array.Length);
						int dataLength = BitConverter.ToInt32(array, 0);
						// Checked before allocating, so a corrupt length cannot request a huge or
						// negative buffer.
						if (dataLength <= 0)
						{
							throw new InvalidDataException(StringDecoder.DecodeString("", 60641));
						}
						if (dataLength > 10000000)
						{
							throw new InvalidDataException(StringDecoder.DecodeString("", 60641));
						}
						array = new byte[dataLength];
						cryptoStream.Read(array, 0, array.Length);
						// 20 bytes is the SHA-1 digest size that Encrypt appended.
						byte[] storedHash = new byte[20];
						cryptoStream.Read(storedHash, 0, storedHash.Length);
						if (!SHA1.Create().ComputeHash(array).SequenceEqual(storedHash))
						{
							throw new InvalidDataException(StringDecoder.DecodeString("", 59136));
						}
						return array;
					}
				}
			}
		}
	}
}
