/*
 * Computes a SHA-1 digest of a byte array and renders it as uppercase hexadecimal text, two
 * characters per byte, so a 20-byte digest yields a 40-character string.
 */
using System.Security.Cryptography;
using System.Text;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// Методы для вычисления и получения хэшей.
    /// </summary>
    public static class HashExtenders
    {
        public static string GetSha1Hash(this byte[] content)
        {
            // A null array returns an empty string instead of a hash.
            if (content == null)
            {
                return string.Empty;
            }

            using (var cryptoProvider = new SHA1Managed())
            {
                byte[] result = cryptoProvider.ComputeHash(content);

                StringBuilder hashStringBuilder = new StringBuilder(result.Length * 2);

                foreach (var t in result)
                {
                    hashStringBuilder.Append(t.ToString("X2"));
                }

                return hashStringBuilder.ToString();
            }
        }
    }
}
