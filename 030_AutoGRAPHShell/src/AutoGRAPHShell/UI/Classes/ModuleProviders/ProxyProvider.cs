/*
 * Turns per-target network settings into connections: raw sockets, proxy clients, WebProxy
 * objects, WebClients and HttpWebRequests. Each factory method reads the target's setting through
 * GetProxy and makes the same choice. No setting, or proxying switched off, means a direct
 * connection. The system-proxy flag means the operating system's HTTP proxy is looked up.
 * Otherwise the configured host, port, version and credentials are used, and the settings-changed
 * event is forwarded to the module registry.
 */
using System;
using System.Net;
using System.Net.Sockets;
using AGInterfaces;
using AGInterfaces.UI;
using DataLoader;
using Socks;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public class ProxyProvider : IProxyProvider
    {
        readonly ILoggerProvider _logger;

        protected internal ProxyProvider(ILoggerProvider logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Every factory method below reads its setting through this call, so an override changes
        /// the source for all of them.
        /// </summary>
        public virtual GetProxyResult GetProxy(ProxyTarget channel)
        {
            return AppStartup.ModuleRegistry.GetProxy(channel);
        }
        /// <summary>
        /// Returns null when no system proxy applies; otherwise it returns an HTTP setting whose
        /// Credentials object is never null.
        /// </summary>
        private static GetProxyResult GetSystemProxy()
        {
            var p = WebRequest.GetSystemWebProxy();
            Uri p_uri;
            // IWebProxy.GetProxy returns the destination itself when that destination bypasses the
            // proxy, so a result equal to STR_NOPROXYURL (compared ignoring case) counts as no
            // proxy.
            if ((p_uri = p.GetProxy(new Uri(AGConstants.STR_NOPROXYURL))) != null && string.Compare(p_uri.AbsoluteUri, AGConstants.STR_NOPROXYURL, true) != 0)
            {
                // Credentials are looked up by proxy host; when none are stored, Windows
                // authentication is requested instead of a login and password.
                var credentials_ = ProxyAuthStore.GetNetworkCredential(p_uri.Host);
                return new GetProxyResult(new NetworkSetting() { ProxyHost = p_uri.Host, ProxyPort = p_uri.Port, ProxyVersion = ProxyVersion.Http },
                                          credentials_ == null ? (new NetworkLoginPasswordCredential() { WinAuth = true })
                                           : new NetworkLoginPasswordCredential() { Login = credentials_.UserName, Password = credentials_.Password });
            }
            return null;
        }
        /// <summary>
        /// Maps the settings' proxy version to the Socks library's type; any value other than
        /// Socks4, Socks5 or Http throws NotSupportedException naming that value.
        /// </summary>
        private static ProxyType ConvertFrom(ProxyVersion p)
        {
            switch (p)
            {
                case ProxyVersion.Socks4:
                    return ProxyType.Socks4;
                case ProxyVersion.Socks5:
                    return ProxyType.Socks5;
                case ProxyVersion.Http:
                    return ProxyType.Http;
                default:
                    throw new NotSupportedException(Strings.NOT_SUPPORTED_PROXY_VERSION + p.ToString());
            }
        }


        /// <summary>
        /// Returns a socket already connected to host and port, either directly or as the
        /// underlying Client of a proxy connection.
        /// </summary>
        public Socket CreateSocket(ProxyTarget target, String host, int port)
        {
            //尝试获取实例，成功后创建Socket使用，失败则直接连接
            var setting_ = GetProxy(target);
            if (setting_ == null || !setting_.Host.UseProxy)
            {
                var socket_ = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                _logger.LogTrace(Strings.PROXY_CREATESOCKET, target, host, port);
                socket_.Connect(host, port);
                return socket_;
            }
            if (setting_.Host.UseSystemProxy)
            {
                var setting__ = GetSystemProxy();
                // With the system-proxy flag set, a direct connection is made when the operating
                // system reports no proxy for the test URL.
                if (setting__ == null)
                {
                    var ret = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    ret.Connect(host, port);
                    return ret;
                }
                _logger.LogTrace(Strings.PROXY_CREATESOCKET2, target, host, port, Strings.LOGIN, Strings.PASSWORD, setting__.Host.ProxyHost, setting__.Host.ProxyPort, (setting__.Credentials != null ? setting__.Credentials.Login : Strings.EMPTY));
                // Credentials need no null check here because GetSystemProxy always fills them.
                return ProxyClientFactory.Create(ProxyType.Http, setting__.Host.ProxyHost, setting__.Host.ProxyPort, setting__.Credentials.ToProxyCredential()).CreateConnection(host, port).Client;
            }
            // For a configured proxy, the stored version selects SOCKS4, SOCKS5 or HTTP through
            // ConvertFrom.
            return ProxyClientFactory.Create(ConvertFrom(setting_.Host.ProxyVersion), setting_.Host.ProxyHost, setting_.Host.ProxyPort, setting_.Credentials.ToProxyCredential()).CreateConnection(host, port).Client;
        }

        /// <summary>
        /// Makes the same choice as CreateSocket but returns an unconnected client, with
        /// NoProxyClient standing for a direct connection both when proxying is off and when no
        /// system proxy is found.
        /// </summary>
        public IProxyClient CreateProxyClient(ProxyTarget target)
        {
            var setting = GetProxy(target);
            if (setting == null || !setting.Host.UseProxy)
            {
                _logger.LogTrace(Strings.PROXY_CREATESOCKET3, target);
                return new NoProxyClient();
            }

            if (setting.Host.UseSystemProxy)
            {
                _logger.LogTrace(Strings.PROXY_CREATE_SYSTEMPROXY, target);
                var setting_ = GetSystemProxy();
                if (setting_ == null)
                {
                    return new NoProxyClient();
                }
                return ProxyClientFactory.Create(ProxyType.Http, setting_.Host.ProxyHost, setting_.Host.ProxyPort, setting_.Credentials.ToProxyCredential());
            }
            _logger.LogTrace(Strings.PROXY_CREATESOCKET2, target, Strings.PROXY, setting.Host.ProxyVersion, setting.Host.ProxyHost, setting.Host.ProxyPort, setting.Credentials.Login);
            return ProxyClientFactory.Create(ConvertFrom(setting.Host.ProxyVersion), setting.Host.ProxyHost, setting.Host.ProxyPort, setting.Credentials.ToProxyCredential());
        }

        public WebClient CreateWebClient(ProxyTarget target)
        {
            return new WebClient() { Proxy = CreateWebProxy(target) };
        }

        /// <summary>
        /// A null result means no proxy, and assigned to WebClient.Proxy or HttpWebRequest.Proxy it
        /// makes requests go direct.
        /// </summary>
        public WebProxy CreateWebProxy(ProxyTarget target)
        {
            _logger.LogTrace(Strings.PROXY_CREATE_WEBPROXY, target);
            var setting_ = GetProxy(target);
            if (setting_?.Host == null || !setting_.Host.UseProxy)
            {
                return null;
            }
            if (setting_.Host.UseSystemProxy)
            {
                // The configured setting is replaced by the system one, so the null check below
                // also covers a missing system proxy.
                setting_ = GetSystemProxy();
            }
            if (setting_ == null)
            {
                return null;
            }
            var proxy_ = new WebProxy(setting_.Host.ProxyHost, setting_.Host.ProxyPort);
            if (setting_.Credentials != null)
            {
                proxy_.Credentials = setting_.Credentials.ToNetworkCredential();
            }
            return proxy_;
        }

        public HttpWebRequest CreateWebRequest(ProxyTarget target, String url)
        {
            var webrequest_ = WebRequest.Create(url) as HttpWebRequest;
            webrequest_.Proxy = CreateWebProxy(target);
            return webrequest_;
        }

        public HttpWebRequest CreateWebRequest(ProxyTarget target, Uri uri)
        {
            var webrequest_ = WebRequest.Create(uri) as HttpWebRequest;
            webrequest_.Proxy = CreateWebProxy(target);
            return webrequest_;
        }

        public IDataLoader AttachProxy(IDataLoader loader, ProxyTarget target)
        {
            // Assigns the client and returns the same loader so the call can be chained.
            loader.ProxyClient = CreateProxyClient(target);
            return loader;
        }

        public IProxyable AttachProxyTo(IProxyable proxyable, ProxyTarget target)
        {
            proxyable.ProxyClient = CreateProxyClient(target);
            return proxyable;
        }
        /// <summary>
        /// Handlers are added to and removed from the module registry's event directly; this object
        /// keeps none itself.
        /// </summary>
        public virtual event NetworkSettingsChangedDelegate OnNetworkSettingsChanged { add { AppStartup.ModuleRegistry.OnNetworkSettingsChanged += value; } remove { AppStartup.ModuleRegistry.OnNetworkSettingsChanged -= value; } }
    }
}
