using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using AutoGRAPHShell.UI.Controls;
using Xunit;

namespace Tests.Shell
{
    /// <summary>The sign-in at the access server (ServerAuthenticator), against a loopback server the test starts.</summary>
    public class ServerAuthenticatorTests
    {
        private static readonly Assembly Shell = typeof(AuthControl).Assembly;
        private static readonly MethodInfo Encrypt = Shell.GetType("RijndaelHelper").GetMethod("Encrypt", BindingFlags.Static | BindingFlags.NonPublic);
        private static readonly MethodInfo Decrypt = Shell.GetType("RijndaelHelper").GetMethod("Decrypt", BindingFlags.Static | BindingFlags.NonPublic);

        private static byte[] Read(NetworkStream s, int count)
        {
            var b = new byte[count];
            for (int n = 0; n < count; n += s.Read(b, n, count - n)) { }
            return b;
        }

        /// <summary>Grants the login "operator" with the password "pa55word": reads the request as sent, answers as the code reads.</summary>
        private static void AccessServer(NetworkStream s)
        {
            byte[] head = Read(s, 8);
            var plain = (byte[])Decrypt.Invoke(null, new object[] { Read(s, BitConverter.ToInt32(head, 0)), BitConverter.ToInt32(head, 4) });
            var reader = new BinaryReader(new MemoryStream(plain), Encoding.UTF8);
            bool granted = reader.ReadString() == "operator" && reader.ReadString() == "pa55word";
            byte[] answer = new[] { (byte)(granted ? 1 : 0) }.Concat(BitConverter.GetBytes(0L)).ToArray();
            byte[] encrypted = (byte[])Encrypt.Invoke(null, new object[] { answer });
            byte[] reply = BitConverter.GetBytes(encrypted.Length).Concat(BitConverter.GetBytes(answer.Length)).Concat(encrypted).ToArray();
            s.Write(reply, 0, reply.Length);
        }

        private static int SignIn(string password)
        {
            int port = Tests.SocksPart.SocksTests.Serve(AccessServer);
            object authenticator = Activator.CreateInstance(Shell.GetType("ServerAuthenticator"), true);
            return Convert.ToInt32(authenticator.GetType().GetMethod("ConnectAndVerify", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(authenticator, new object[] { "127.0.0.1", port, "operator", password }));
        }

        [Fact]
        public void TheServerReadsTheLoginFromTheRequestAndTheAnswerDecides()
        {
            Assert.Equal(0, SignIn("pa55word")); // AuthenticationSuccessful
            Assert.Equal(1, SignIn("guess")); // WrongCredentials
        }
    }
}
