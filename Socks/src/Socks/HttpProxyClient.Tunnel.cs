using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace Socks
{
    public sealed partial class HttpProxyClient
    {
        /// <summary>
        /// Create TCP connection to the destination through the proxy server host (HTTP CONNECT).
        /// </summary>
        public override TcpClient CreateConnection(string destinationHost, int destinationPort)
        {
            networkStream = GetNetworkStream(destinationHost, destinationPort);

            PropertyInfo piSocket = typeof(NetworkStream).GetProperty("Socket", InternalNonPublicFlags);
            Client = new TcpClient() { Client = (Socket)piSocket.GetValue(networkStream, null) };

            return Client;
        }

        /// <summary>
        /// A CONNECT request for destinationHost:destinationPort sent to the proxy server.
        /// </summary>
        private HttpWebRequest CreateWebRequest(string destinationHost, int destinationPort)
        {
            HttpWebRequest webreq = CreateWebRequest("http://" + destinationHost + ":" + destinationPort);
            webreq.Method = "CONNECT";

            return webreq;
        }

        /// <summary>
        /// The NetworkStream under the response of an accepted CONNECT request.
        /// </summary>
        private NetworkStream GetNetworkStream(WebResponse webResponse)
        {
            Stream mStream = webResponse.GetResponseStream();
            Debug.Assert(mStream != null);
            PropertyInfo piConnection = mStream.GetType().GetProperty("Connection", InternalNonPublicFlags);
            object connection = piConnection.GetValue(mStream, null);

            PropertyInfo piNetworkStream = connection.GetType().GetProperty("NetworkStream", InternalNonPublicFlags);
            if (piNetworkStream != null)
                return (NetworkStream)piNetworkStream.GetValue(connection, null);

            // Mono's connection keeps the stream in a field rather than a property.
            FieldInfo fiNetworkStream = connection.GetType().GetField("networkStream", InternalNonPublicFlags);

            return (NetworkStream)fiNetworkStream.GetValue(connection);
        }
    }
}
