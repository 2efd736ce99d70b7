using System;
using System.IO;
using System.Text;

internal sealed partial class ServerAuthenticator
{
    /// <summary>
    /// The sign-in request, framed as the server's answer is: the encrypted length, the plain length, then the login and
    /// the password (each a length-prefixed UTF-8 string) encrypted. 030's LoginClient calls it BuildRequest.
    /// </summary>
    private byte[] GetConnectionData(string login, string password)
    {
        byte[] plain;
        using (var stream = new MemoryStream())
        using (var writer = new BinaryWriter(stream, Encoding.UTF8))
        {
            writer.Write(login ?? string.Empty);
            writer.Write(password ?? string.Empty);
            writer.Flush();
            plain = stream.ToArray();
        }

        byte[] encrypted = plain.Encrypt();
        var data = new byte[8 + encrypted.Length];
        BitConverter.GetBytes(encrypted.Length).CopyTo(data, 0);
        BitConverter.GetBytes(plain.Length).CopyTo(data, 4);
        encrypted.CopyTo(data, 8);
        return data;
    }
}
