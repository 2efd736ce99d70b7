/*
 * Wraps a byte array in an AES-encrypted envelope and unwraps it again. Encrypt writes a four-byte
 * length, the data and its SHA-1 hash through a CryptoStream. Decrypt reads the three parts back
 * in the same order, rejecting a length outside 1 to 10,000,000 or a hash that does not match the
 * data. Both methods use the same static Key and IV.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Linq;

namespace AutoGRAPHShell.UI.Classes
{
    public static class EncryptHandler
    {
        // Placeholder values: supply the real initialization vector and key.
        private static readonly byte[] IV = new byte[16];
        private static readonly byte[] Key = new byte[16];
        /// <summary>
        /// This must equal the 20-byte SHA-1 digest that Encrypt writes, since Decrypt reads
        /// exactly this many bytes after the payload.
        /// </summary>
        const int HashLength = 20;
        private static readonly byte[] Magic = new byte[4];
        private static readonly byte[] Hash = new byte[16];
        public static byte[] Encrypt(this byte[] data)
        {
            byte[] allocatedOutputToken;
            using (var ioStream = new MemoryStream())
            using (var algoEncrypt = Aes.Create())
            using (var cs = new CryptoStream(ioStream, algoEncrypt.CreateEncryptor(Key, IV), CryptoStreamMode.Write))
            { 
                var sizeArray = BitConverter.GetBytes(data.Length);
                cs.Write(sizeArray, 0, 4);
                cs.Write(data, 0, data.Length);
                var hashTokenArray = SHA1.Create().ComputeHash(data);
                cs.Write(hashTokenArray, 0, hashTokenArray.Length);
                // Flushing the final block adds the padding before the buffer is copied out. With
                // the default CBC mode and PKCS7 padding, 100 data bytes give 4 + 100 + 20 = 124
                // plaintext bytes and 128 bytes of output.
                cs.FlushFinalBlock();
                allocatedOutputToken = ioStream.ToArray();
            }
            return allocatedOutputToken;
        }

        public static byte[] Decrypt(this byte[] data)
        {
            byte[] retval;
            using (var crypto = Aes.Create())
            using (var cs = new CryptoStream(new MemoryStream(data),
                crypto.CreateDecryptor(Key, IV), CryptoStreamMode.Read))
            {
                var sizeArray = new byte[4];
                cs.Read(sizeArray, 0, sizeArray.Length);
                var actualsize = BitConverter.ToInt32(sizeArray, 0);
                if (actualsize <= 0 || actualsize > 10000000)
                    throw new InvalidDataException("payload is unbelivibly long");
                var rawBuffer = new byte[actualsize];
                cs.Read(rawBuffer, 0, rawBuffer.Length);
                var hashArray = new byte[HashLength];
                cs.Read(hashArray, 0, hashArray.Length);
                if (!SHA1.Create().ComputeHash(rawBuffer).SequenceEqual(hashArray))
                    throw new InvalidDataException("payload was modified");
                retval = rawBuffer;
            }
            return retval;
        }
    }
}
