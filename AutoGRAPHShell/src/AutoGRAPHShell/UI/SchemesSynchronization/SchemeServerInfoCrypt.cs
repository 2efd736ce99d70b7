/*
 * Saves and loads one connection record per scheme as an encrypted file under the user data
 * folder. SaveDataToFile serializes the record, encrypts it with AES using a SHA-256 hash of the
 * current Windows user's SID (or a workstation fallback string) as the key, and writes it.
 * LoadDataFromFile reverses these steps. The SID shapes both the file path and the key, so each
 * Windows account reads and writes its own file.
 */
using System;
using System.IO;
using AGInterfaces.Classes;
using AGInterfaces.UI.Extenders;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Globalization;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public static class SchemeServerInfoCrypt
    {
        private const string DefaultKey = "<default-key>";
        private const string Extension = ".pwd";

        private static string GetCurrentUserKey()
        {
            try
            {
                // Resolves the account name to its SID string; any exception yields null so
                // callers fall back to the workstation string.
                return new NTAccount(WindowsIdentity.GetCurrent().Name).Translate(typeof(SecurityIdentifier)).ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }
        private static string GetSavedFilePathByGuid(Guid schemeGuid)
        {
            // The path is userDataFolder/Autograph/{scheme guid}/{SID or workstation}.pwd.
            return Path.Combine(GlobalSettings.userDataFolder, AutoGRAPHShellStringResources.Autograph, schemeGuid.ToString(),
                GetCurrentUserKey() ?? AutoGRAPHShellStringResources.DefaultWorkStation) + Extension;
        }
        private static byte[] CryptSavedInfo(byte[] plainBytes)
        {
            // Because + binds tighter than ??, the fallback key is just the DefaultWorkStation
            // string, the same value the path falls back to.
            string key = GetCurrentUserKey() ?? string.Empty + AutoGRAPHShellStringResources.DefaultWorkStation;
            // SHA-256 always gives 32 bytes, so the key length does not depend on the length of
            // the SID.
            byte[] myOriginalChainedAeses = SHA256.Create().ComputeHash(Encoding.Default.GetBytes(key));
            return AesCryptographer.Encrypt(plainBytes, myOriginalChainedAeses, Iv);
        }
        public static void SaveDataToFile(Guid schemeGuid, RecentConnectionInfo connectionInfo)
        {
            byte[] bytes;
            using (MemoryStream serializedStream = new MemoryStream())
            {
                serializedStream.SerializeObject(connectionInfo, true);
                bytes = serializedStream.ToArray();
            }
            string path = GetSavedFilePathByGuid(schemeGuid);
            // File.Create needs the scheme and user folders to exist, so they are created first.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
                bw.Write(CryptSavedInfo(bytes));
        }
        private static byte[] DecryptSavedInfo(byte[] cipherBytes)
        {
            // The key must be derived exactly as in CryptSavedInfo, or decryption fails.
            string key = GetCurrentUserKey() ?? string.Empty + AutoGRAPHShellStringResources.DefaultWorkStation;
            byte[] myOriginalChainedAeses = SHA256.Create().ComputeHash(Encoding.Default.GetBytes(key));
            return AesCryptographer.Decrypt(cipherBytes, myOriginalChainedAeses, Iv);
        }
        public static RecentConnectionInfo LoadDataFromFile(Guid schemeGuid)
        {
            // Any failure while reading, decrypting or deserializing returns null, just like a
            // missing file.
            try
            {
                string path = GetSavedFilePathByGuid(schemeGuid);
                if (!File.Exists(path))
                    return null;
                byte[] cipherBytes = File.ReadAllBytes(path);
                RecentConnectionInfo returnedData;
                using (MemoryStream serializedStream = new MemoryStream(DecryptSavedInfo(cipherBytes)))
                    returnedData = serializedStream.DeserializeObject<RecentConnectionInfo>(true);
                return returnedData;
            }
            catch
            {
                return null;
            }
        }

        private static readonly byte[] Iv = new byte[] { };
    }
}
