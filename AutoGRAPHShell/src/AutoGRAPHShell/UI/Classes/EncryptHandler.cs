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
			byte[] array;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				using (Aes aes = Aes.Create())
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aes.CreateEncryptor(EventKeyArray, EventIVArray), CryptoStreamMode.Write))
					{
						byte[] bytes = BitConverter.GetBytes(data.Length);
						cryptoStream.Write(bytes, 0, 4);
						cryptoStream.Write(data, 0, data.Length);
						array = SHA1.Create().ComputeHash(data);
						cryptoStream.Write(array, 0, array.Length);
						cryptoStream.FlushFinalBlock();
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
						int num = BitConverter.ToInt32(array, 0);
						if (num <= 0)
						{
							throw new InvalidDataException(StringDecoder.DecodeString("", 60641));
						}
						if (num > 10000000)
						{
							throw new InvalidDataException(StringDecoder.DecodeString("", 60641));
						}
						array = new byte[num];
						cryptoStream.Read(array, 0, array.Length);
						byte[] array2 = new byte[20];
						cryptoStream.Read(array2, 0, array2.Length);
						if (!SHA1.Create().ComputeHash(array).SequenceEqual(array2))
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
