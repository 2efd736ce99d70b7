/*
 * Wraps a WebResponse received through an HTTP proxy as a proxy connection, exposing its
 * underlying NetworkStream, Socket and TcpClient. Each is built on first access and then cached:
 * TcpClient wraps Socket, Socket comes from NetworkStream via getSocket, and NetworkStream is dug
 * out of the response stream by reflection. Disposing the connection closes the response.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

internal partial class HttpResponseConnection : ProxyConnectionBase
{
    private const BindingFlags InternalNonPublicFlags = BindingFlags.Instance | BindingFlags.NonPublic;


    private readonly WebResponse _webResponse;

    private TcpClient _tcpClient = null;
    public override TcpClient TcpClient
    {
        get
        {
            if (_tcpClient != null)
                return _tcpClient;

            // Assigning Client wraps the socket already behind the response instead of opening a
            // new connection.
            _tcpClient = new TcpClient() { Client = Socket };

            return _tcpClient;
        }
    }

    private NetworkStream _networkStream = null;
    public override Stream Stream => NetworkStream;
    public NetworkStream NetworkStream
    {
        get
        {
            if (_networkStream != null)
                return _networkStream;

            _networkStream = getNetworkStream(_webResponse);

            return _networkStream;
        }
    }

    private Socket _socket = null;
    public override Socket Socket
    {
        get
        {
            if (_socket != null)
                return _socket;

            // Accessing NetworkStream here forces the reflection lookup first, so Socket depends
            // on the response stream.
            _socket = getSocket(NetworkStream);

            return _socket;
        }
    }

    public HttpResponseConnection(WebResponse webResponse)
        : base()
    {
        _webResponse = webResponse;
    }

    private NetworkStream getNetworkStream(WebResponse webResponse)
    {
        Stream mStream;
        NetworkStream networkStream;

        mStream = webResponse.GetResponseStream();
        Debug.Assert(mStream != null);
        // Reads the runtime's non-public Connection property of the response stream; it expects
        // this property to exist.
        PropertyInfo piConnection = mStream.GetType().GetProperty("Connection", InternalNonPublicFlags);
        object connection = piConnection.GetValue(mStream, null);

        Type type = connection.GetType();

        PropertyInfo pinetworkStree = type.GetProperty("NetworkStream", InternalNonPublicFlags);
        if (pinetworkStree != null)
            networkStream = (NetworkStream)pinetworkStree.GetValue(connection, null);
        else // Mono's connection keeps the stream in a field rather than a property.
            networkStream = (NetworkStream)type.GetField("networkStream", InternalNonPublicFlags).GetValue(connection);

        return networkStream;
    }


    protected override void Dispose(bool disposing)
    {
        // Only the explicit Dispose path closes the response; the finalizer path leaves it alone.
        if (!disposing)
            return;

        _webResponse.Close();
    }
}
