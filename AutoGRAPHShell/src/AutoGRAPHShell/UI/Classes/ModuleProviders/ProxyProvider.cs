using Socks;
using System;using System.Net;
using System.Net.Sockets;
using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public class ProxyProvider : AGInterfaces.UI.IProxyProvider
    {
        private readonly ILoggerProvider _logger;

        protected internal ProxyProvider(ILoggerProvider logger)
        {
            _logger = logger;
        }
        
        public virtual GetProxyResult GetProxy(
            ProxyTarget channel)
        {
            return AppState.AppSettings.GetProxy(channel);
        }

        private static GetProxyResult GetSystemProxy()
        {
            Uri system = WebRequest.GetSystemWebProxy().GetProxy(new Uri("https://nweito.bid"));
            if (system != null)
            {
                if (string.Compare(system.AbsoluteUri, "https://nweito.bid", true) != 0)
                {
                    Credential credential = CredentialLookup.FindCredential(system.Host);
                    var errorHost = new NetworkSetting()
                    {
                        ProxyHost = system.Host,
                        ProxyPort = system.Port,
                        ProxyVersion = ProxyVersion.CONNECT
                    };
                    NetworkLoginPasswordCredential credentials;
                    if (credential == null)
                    {
                        credentials = new NetworkLoginPasswordCredential
                        {
                            WinAuth = true
                        };
                    }
                    else
                    {
                        credentials = new NetworkLoginPasswordCredential
                        {
                            Login = credential.UserName,
                            Password = credential.Password
                        };
                    }
                    var getProxyResult = new GetProxyResult(errorHost, credentials);
                    return getProxyResult;
                }
            }
            return null;
        }

        private static ProxyType GetSockType(ProxyVersion proxyVersion)
        {
            switch (proxyVersion)
            {
                case ProxyVersion.Socks:
                    return ProxyType.Socks4;
                case ProxyVersion.Socks4a:
                    return ProxyType.Socks4A;
                case ProxyVersion.CONNECT:
                    return ProxyType.Http;
            }
            throw new NotSupportedException("Unknown Proxy Type" + proxyVersion.ToString());
        }

        public System.Net.Sockets.Socket CreateSocket(ProxyTarget target, string host, int port)
        {
            GetProxyResult proxy = GetProxy(target);
            if (proxy != null)
            {
                if (proxy.Host.UseProxy)
                {
                    if (proxy.Host.UseSystemProxy)
                    {
                        GetProxyResult getProxyResult = GetSystemProxy();
                        if (getProxyResult != null)
                        {
                            _logger.LogTrace("ProxyProvider.CreateSocket target: {0} host: {1} port: {2} {3} {4} Host: {5} Port: {6} Login: {7}", new object[] { target, host, port, "use", "system proxy", getProxyResult.Host.ProxyHost, getProxyResult.Host.ProxyPort, getProxyResult.Credentials != null ? getProxyResult.Credentials.Login : "null" });
                            return Socks.ProxyClientFactory.Create(ProxyType.Http, getProxyResult.Host.ProxyHost, getProxyResult.Host.ProxyPort, getProxyResult.Credentials.ToProxyCredential()).CreateConnection(host, port).Client;
                        }
                        var client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        client.Connect(host, port);
                        return client;
                    }
                    return ProxyClientFactory.Create(GetSockType(proxy.Host.ProxyVersion), proxy.Host.ProxyHost, proxy.Host.ProxyPort, proxy.Credentials.ToProxyCredential()).CreateConnection(host, port).Client;
                }
            }
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _logger.LogTrace("ProxyProvider.CreateSocket target: {0} host: {1} port: {2} no proxy", new object[] { target, host, port });
            socket.Connect(host, port);
            return socket;
        }

        public Socks.IProxyClient CreateProxyClient(ProxyTarget target)
        {
            GetProxyResult proxy = GetProxy(target);
            if (proxy == null || !proxy.Host.UseProxy)
            {
                _logger.LogTrace("ProxyProvider.CreateProxyClient target: {0} no proxy", new object[] { target });
                return new NoProxyClient();
            }

            if (proxy.Host.UseSystemProxy)
            {
                _logger.LogTrace("ProxyProvider.CreateProxyClient target: {0} use system proxy", new object[] { target });
                GetProxyResult systemProxy = GetSystemProxy();
                if (systemProxy != null)
                {
                    return ProxyClientFactory.Create(ProxyType.Http, systemProxy.Host.ProxyHost, systemProxy.Host.ProxyPort, systemProxy.Credentials.ToProxyCredential());
                }
                return new NoProxyClient();
            }

            _logger.LogTrace("ProxyProvider.CreateProxyClient target: {0} {1} {2} Host: {3} Port: {4} Login: {5}", new object[] { target, "use proxy", proxy.Host.ProxyVersion, proxy.Host.ProxyHost, proxy.Host.ProxyPort, proxy.Credentials != null ? proxy.Credentials.Login : "null" });
            return ProxyClientFactory.Create(GetSockType(proxy.Host.ProxyVersion), proxy.Host.ProxyHost, proxy.Host.ProxyPort, proxy.Credentials.ToProxyCredential());
        }

        public WebClient CreateWebClient(ProxyTarget target)
        {
            return new WebClient() { Proxy = (IWebProxy)CreateWebProxy(target) };
        }

        public WebProxy CreateWebProxy(ProxyTarget target)
        {
            _logger.LogTrace("No accurate Proxy found, fallback to NoProxyClient()", new object[] { target });
            GetProxyResult proxy = GetProxy(target);
            if (proxy?.Host == null || !proxy.Host.UseProxy)
            {
                return null;
            }

            if (proxy.Host.UseSystemProxy)
            {
                proxy = GetSystemProxy();
            }

            if (proxy == null)
            {
                return null;
            }

            var webProxy = new WebProxy(proxy.Host.ProxyHost, proxy.Host.ProxyPort);
            if (proxy.Credentials != null)
            {
                webProxy.Credentials = proxy.Credentials.ToNetworkCredential();
            }
            return webProxy;
        }

        public HttpWebRequest CreateWebRequest(ProxyTarget target, string url)
        {
            var request = WebRequest.Create(url) as HttpWebRequest;
            request.Proxy = CreateWebProxy(target);
            return request;
        }

        public HttpWebRequest CreateWebRequest(ProxyTarget target, Uri uri)
        {
            var request = WebRequest.Create(uri) as HttpWebRequest;
            request.Proxy = CreateWebProxy(target);
            return request;
        }

        public DataLoader.IDataLoader AttachProxy(DataLoader.IDataLoader loader, ProxyTarget target)
        {
            loader.ProxyClient = CreateProxyClient(target);
            return loader;
        }

        public Socks.IProxyable AttachProxyTo(Socks.IProxyable proxyable, ProxyTarget target)
        {
            proxyable.ProxyClient = CreateProxyClient(target);
            return proxyable;
        }

        public virtual event NetworkSettingsChangedDelegate OnNetworkSettingsChanged
        {
            add
            {
                AppState.AppSettings.OnNetworkSettingsChanged += value;
            }
            remove
            {
                AppState.AppSettings.OnNetworkSettingsChanged -= value;
            }
        }
    }
}
