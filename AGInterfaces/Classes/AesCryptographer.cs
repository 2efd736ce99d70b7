using System;
using System.IO;
using System.Security.Cryptography;

namespace AGInterfaces.Classes
{
    /// <summary>
    /// AES (CBC, PKCS7) encryption of small secrets kept on disk. The key is the caller's key mixed with the
    /// additional entropy; each message gets a fresh IV, written ahead of the cipher text.
    /// </summary>
    public static class AesCryptographer
    {
        private const int IvLength = 16;

        public static byte[] Encrypt(byte[] plainBytes, byte[] key, byte[] additionalEntropy)
        {
            if (plainBytes == null)
                throw new ArgumentNullException(nameof(plainBytes));

            using (Aes aes = CreateAes(key, additionalEntropy))
            {
                aes.GenerateIV();
                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    using (var crypto = new CryptoStream(output, encryptor, CryptoStreamMode.Write))
                    {
                        crypto.Write(plainBytes, 0, plainBytes.Length);
                        crypto.FlushFinalBlock();
                        return output.ToArray();
                    }
                }
            }
        }

        public static byte[] Decrypt(byte[] cipherBytes, byte[] key, byte[] additionalEntropy)
        {
            if (cipherBytes == null)
                throw new ArgumentNullException(nameof(cipherBytes));
            if (cipherBytes.Length < IvLength)
                throw new CryptographicException("The data is too short to hold an IV.");

            using (Aes aes = CreateAes(key, additionalEntropy))
            {
                var iv = new byte[IvLength];
                Buffer.BlockCopy(cipherBytes, 0, iv, 0, IvLength);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return decryptor.TransformFinalBlock(cipherBytes, IvLength, cipherBytes.Length - IvLength);
            }
        }

        private static Aes CreateAes(byte[] key, byte[] additionalEntropy)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            var material = new byte[key.Length + (additionalEntropy?.Length ?? 0)];
            Buffer.BlockCopy(key, 0, material, 0, key.Length);
            if (additionalEntropy != null)
                Buffer.BlockCopy(additionalEntropy, 0, material, key.Length, additionalEntropy.Length);

            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(material);
            return aes;
        }
    }
}
