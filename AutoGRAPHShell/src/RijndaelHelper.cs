/*
 * Extension methods encrypt and decrypt byte arrays with RijndaelManaged under one static 16-byte
 * key and vector. Output of Encrypt, passed to Decrypt with the original length, restores the
 * input.
 */
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using System.Windows;

internal static class RijndaelHelper
{
    // Placeholder: set the key shared with the server.
    private static readonly byte[] fixedKey = new byte[16];
    // Placeholder: set the initialization vector shared with the server.
    private static readonly byte[] fixedVector = new byte[16];

    internal static byte[] Encrypt(this byte[] dataToEncrypt)
    {
        byte[] encryptedData = null;

        using (MemoryStream ms = new MemoryStream())
        using (RijndaelManaged cryptography = new RijndaelManaged())
        using (CryptoStream cs = new CryptoStream(ms, cryptography.CreateEncryptor(fixedKey, fixedVector), CryptoStreamMode.Write))
        {
            cs.Write(dataToEncrypt, 0, dataToEncrypt.Length);
            // Writes the padded final block. The default PKCS7 padding rounds up to a multiple of
            // 16 bytes, so 20 input bytes give 32, and 16 bytes also give 32.
            cs.FlushFinalBlock();
            encryptedData = ms.ToArray();
        }

        return encryptedData;
    }

    /// <summary>
    /// bufSize is the plaintext length, which the padding hides. The result is always a
    /// bufSize-long array filled by a single Read.
    /// </summary>
    internal static byte[] Decrypt(this byte[] encryptedData, int bufSize)
    {
        byte[] decryptedData = null;

        using (MemoryStream ms = new MemoryStream(encryptedData))
        using (RijndaelManaged cryptography = new RijndaelManaged())
        using (CryptoStream cs = new CryptoStream(ms, cryptography.CreateDecryptor(fixedKey, fixedVector), CryptoStreamMode.Read))
        {
            byte[] buffer = new byte[bufSize];
            cs.Read(buffer, 0, buffer.Length);
            decryptedData = buffer;
        }
        return decryptedData;
    }
}
