using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace Socks
{
    public sealed partial class HttpProxyClient : ProxyClientBase
    {
        private const BindingFlags InternalNonPublicFlags = BindingFlags.Instance | BindingFlags.NonPublic;

        private bool _usingSsl;

        public override string ProxyName
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// NetworkStream to proxy server.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private NetworkStream _networkStream = null;
        public override System.IO.Stream Stream => _networkStream;
        private NetworkStream networkStream
        {
            get { return _networkStream; }
            set { _networkStream = value; }
        }

        /// <summary>
        /// Create a new HTTP proxy client object.
        /// </summary>
        /// <param name="proxyHost">Host of the proxy server.</param>
        /// <param name="proxyPort">Port of the proxy server.</param>
        /// <param name="credential">Credentials for the proxy server.</param>
        public HttpProxyClient(string proxyHost, int proxyPort, ProxyCredential credential)
        {
            if (string.IsNullOrEmpty(proxyHost))
                throw new ArgumentNullException("proxyHost could not be null.");

            ProxyHost = proxyHost;

            ProxyPort = proxyPort;
            Credential = credential;
        }

        /// <summary> 
        /// Get the NetworkStream of the connection to the destination through the proxy server.
        /// </summary>
        /// <returns>A NetworkStream instance</returns> 
        private NetworkStream GetNetworkStream(string destinationHost, int destinationPort)
        {
            HttpWebRequest webreq = CreateWebRequest(destinationHost, destinationPort);
            WebResponse webresp;

            webresp = webreq.GetResponse();
            var nss = GetNetworkStream(webresp);

            return nss;
        }

        public override void CreateConnectionAsync(string destinationHost, int destinationPort)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Create TCP connection to the destination throung the proxy server host.
        /// </summary>
        /// <param name="destinationHost">Host of the destination.</param>
        /// <param name="destinationPort">Port number for the connection.</param>
        /// <returns>A connection to the destination host.</returns>
        public override IProxyConnection Connect(string destinationHost, int destinationPort)
        {
            HttpWebRequest webreq = CreateWebRequest(destinationHost, destinationPort);

            return new HttpResponseConnection(webreq.GetResponse());
        }

        public override HttpWebRequest CreateWebRequest(string url)
        {
            HttpWebRequest webreq = null;
            WebProxy wProxy = new WebProxy(ProxyHost, ProxyPort);

            webreq = WebRequest.Create(url) as HttpWebRequest;
            webreq.Proxy = wProxy;

            webreq.Timeout = ConnectTimeout;

            wProxy.Credentials = Credential.ToNetworkCredential();

            return webreq;
        }
    }
}
