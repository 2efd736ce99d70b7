using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Keeps a server's device list for offline use: the list a login was given (with its role and
    /// whether it may see the security tab) is stored encrypted with a key made from the login and
    /// password, so that only the same login can read it back.
    /// </summary>
    internal sealed class DeviceListEncryptor
    {
        private const int SaltSize = 16;
        private const int Iterations = 10000;

        internal sealed class OfflineData
        {
            public readonly string login;
            public readonly string password;
            public readonly HashSet<int> deviceList;
            public string roleName;
            public bool showSecurity;

            public OfflineData(string login, string password, IEnumerable<int> deviceList)
            {
                this.login = login ?? string.Empty;
                this.password = password ?? string.Empty;
                this.deviceList = new HashSet<int>(deviceList ?? Enumerable.Empty<int>());
            }
        }

        public byte[] OfflineEncrypt(OfflineData data)
        {
            byte[] plain;
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8))
            {
                writer.Write(data.login);
                writer.Write(data.roleName ?? string.Empty);
                writer.Write(data.roleName != null);
                writer.Write(data.showSecurity);
                writer.Write(data.deviceList.Count);
                foreach (int serial in data.deviceList)
                    writer.Write(serial);
                writer.Flush();
                plain = stream.ToArray();
            }

            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            using (Aes aes = CreateAes(data.login, data.password, salt))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                return salt.Concat(cipher).ToArray();
            }
        }

        /// <summary>The stored list, or null when the login or password differ or the data is damaged.</summary>
        public OfflineData OfflineDecrypt(string login, string password, byte[] stored)
        {
            if (stored == null || stored.Length <= SaltSize)
                return null;
            try
            {
                byte[] salt = stored.Take(SaltSize).ToArray();
                byte[] plain;
                using (Aes aes = CreateAes(login ?? string.Empty, password ?? string.Empty, salt))
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    plain = decryptor.TransformFinalBlock(stored, SaltSize, stored.Length - SaltSize);

                using (BinaryReader reader = new BinaryReader(new MemoryStream(plain), Encoding.UTF8))
                {
                    string storedLogin = reader.ReadString();
                    if (storedLogin != (login ?? string.Empty))
                        return null;
                    string roleName = reader.ReadString();
                    bool hasRole = reader.ReadBoolean();
                    bool showSecurity = reader.ReadBoolean();
                    int count = reader.ReadInt32();
                    List<int> serials = new List<int>(count);
                    for (int i = 0; i < count; i++)
                        serials.Add(reader.ReadInt32());
                    return new OfflineData(login, password, serials)
                    {
                        roleName = hasRole ? roleName : null,
                        showSecurity = showSecurity
                    };
                }
            }
            catch (CryptographicException)
            {
                return null;
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }

        private static Aes CreateAes(string login, string password, byte[] salt)
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(login + "\0" + password), salt, Iterations))
            {
                Aes aes = Aes.Create();
                aes.Key = derive.GetBytes(32);
                aes.IV = derive.GetBytes(16);
                return aes;
            }
        }
    }
}
