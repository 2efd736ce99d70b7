using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Socks;
using Xunit;

namespace Tests.SocksPart
{
    /// <summary>The Socks part, and the loopback proxies and echo server the sign-in tests use too.</summary>
    public class SocksTests
    {
        // The test proxies resolve only this name (to 127.0.0.1), so a pass shows the name travelled.
        internal const string EchoHost = "echo.test";

        // Accepts one loopback connection on a background thread and hands its stream to handle.
        internal static int Serve(Action<NetworkStream> handle)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    c.ReceiveTimeout = 5000;
                    try { handle(c.GetStream()); } catch (Exception) { }
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        internal static int StartEcho() => Serve(s => { var b = new byte[64]; s.Write(b, 0, s.Read(b, 0, b.Length)); });

        internal static int ClosedPort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static string ReadUntil(NetworkStream s, string end)
        {
            var sb = new StringBuilder();
            while (!sb.ToString().EndsWith(end)) sb.Append((char)s.ReadByte());
            return sb.ToString(0, sb.Length - end.Length);
        }

        // Connects to the destination for the proxy, or returns null where it can't.
        static TcpClient Upstream(string host, int port)
        {
            try { return host == EchoHost ? new TcpClient("127.0.0.1", port) : null; }
            catch (SocketException) { return null; }
        }

        // Passes one exchange through: client -> destination -> client.
        static void Relay(NetworkStream s, TcpClient up)
        {
            using (up)
            {
                var b = new byte[64];
                up.GetStream().Write(b, 0, s.Read(b, 0, b.Length));
                s.Write(b, 0, up.GetStream().Read(b, 0, b.Length));
            }
        }

        static void Socks4aProxy(NetworkStream s)
        {
            var head = new byte[8];
            for (int i = 0; i < 8; i++) head[i] = (byte)s.ReadByte();
            string user = ReadUntil(s, "\0"), host = ReadUntil(s, "\0");
            TcpClient up = head[0] == 4 && head[1] == 1 && user == "user" ? Upstream(host, head[2] << 8 | head[3]) : null;
            s.Write(new byte[] { 0, (byte)(up != null ? 90 : 91), 0, 0, 0, 0, 0, 0 }, 0, 8);
            if (up != null) Relay(s, up);
        }

        internal static void HttpConnectProxy(NetworkStream s)
        {
            string[] request = ReadUntil(s, "\r\n\r\n").Split(' ');
            // .NET sends "host:port", Mono "http://host:port/"
            var target = new Uri(request[1].Contains("://") ? request[1] : "http://" + request[1]);
            TcpClient up = request[0] == "CONNECT" ? Upstream(target.Host, target.Port) : null;
            byte[] reply = Encoding.ASCII.GetBytes(up != null ? "HTTP/1.1 200 Connection established\r\n\r\n" : "HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\n\r\n");
            s.Write(reply, 0, reply.Length);
            if (up != null) Relay(s, up);
        }

        internal static string RoundTrip(System.IO.Stream stream)
        {
            stream.ReadTimeout = 5000;
            stream.Write(Encoding.ASCII.GetBytes("hello"), 0, 5);
            var b = new byte[16];
            return Encoding.ASCII.GetString(b, 0, stream.Read(b, 0, b.Length));
        }

        static ProxyCredential Credential => new ProxyCredential(false, "user", "pw");

        [Fact]
        public void Socks4aProxyCarriesHostNameAndUser()
        {
            int echo = StartEcho(), proxy = Serve(Socks4aProxy);
            IProxyClient client = ProxyClientFactory.Create(ProxyType.Socks4A, "127.0.0.1", proxy, Credential);
            Assert.Equal("hello", RoundTrip(client.CreateConnection(EchoHost, echo).GetStream()));
        }

        [Fact]
        public void Socks4aRefusalRaisesProxyException()
        {
            int proxy = Serve(Socks4aProxy);
            IProxyClient client = ProxyClientFactory.Create(ProxyType.Socks4A, "127.0.0.1", proxy, Credential);
            Assert.Throws<ProxyException>(() => client.CreateConnection(EchoHost, ClosedPort()));
        }

        [Fact]
        public void HttpProxyTunnelsWithConnect()
        {
            int echo = StartEcho(), proxy = Serve(HttpConnectProxy);
            IProxyClient client = ProxyClientFactory.Create(ProxyType.Http, "127.0.0.1", proxy, Credential);
            Assert.Equal("hello", RoundTrip(client.CreateConnection(EchoHost, echo).GetStream()));
        }

        [Fact]
        public void HttpProxyConnectionStreamTunnels()
        {
            int echo = StartEcho(), proxy = Serve(HttpConnectProxy);
            IProxyClient client = ProxyClientFactory.Create(ProxyType.Http, "127.0.0.1", proxy, Credential);
            using (IProxyConnection connection = client.Connect(EchoHost, echo))
                Assert.Equal("hello", RoundTrip(connection.Stream));
        }

        [Fact]
        public void NoProxyConnectsDirectly()
        {
            int echo = StartEcho();
            using (IProxyConnection connection = new NoProxyClient().Connect("127.0.0.1", echo))
                Assert.Equal("hello", RoundTrip(connection.Stream));
        }
    }
}
