using System;
using System.Net;
using System.Net.Sockets;

using Socks;

using DataLoader;


namespace AGInterfaces.UI
{
    /// <summary>
    /// Proxy factory shared by modules. Every method takes a ProxyTarget, so each connection kind
    /// can use its own proxy settings.
    /// </summary>
    public interface IProxyProvider
    {
        /// <summary>
        /// Событие на изменение сетевых настроек
        /// </summary>
        event NetworkSettingsChangedDelegate OnNetworkSettingsChanged;

        /// <summary>
        /// Прицепить в качестве proxy к переданному DataLoader
        /// </summary>
        /// <param name="loader">DataLoader, к которому необходимо коцепить proxy</param>
        /// <param name="target">Тип подключения</param>
        /// <returns>DataLoader с подключенным proxy</returns>
        IDataLoader AttachProxy(IDataLoader loader, ProxyTarget target);

        /// <summary>
        /// Прицепить в качестве proxy к переданному Proxyable клиенту
        /// </summary>
        /// <param name="proxyable">Клиент, имплицирующий интерфейс IProxyable, к которому необходимо коцепить proxy</param>
        /// <param name="target">Тип подключения</param>
        /// <returns>Клиент, имплицирующий интерфейс IProxyable с подключенным proxy</returns>
        IProxyable AttachProxyTo(IProxyable proxyable, ProxyTarget target);

        /// <summary>
        /// Создать IProxyClient
        /// </summary>
        /// <param name="target">Тип подключения</param>
        /// <returns>IProxyClient</returns>
        IProxyClient CreateProxyClient(ProxyTarget target);

        /// <summary>
        /// Создать Socket
        /// </summary>
        /// <param name="target">Тип подключения</param>
        /// <param name="host">Имя хоста, с которым устанавливается соединение</param>
        /// <param name="port">Порт, на котором сервер принимает входящие данные</param>
        /// <returns>Socket</returns>
        Socket CreateSocket(ProxyTarget target, string host, int port);

        /// <summary>
        /// Создать WebProxy
        /// </summary>
        /// <param name="target">Тип подключения</param>
        /// <returns>WebProxy</returns>
        WebProxy CreateWebProxy(ProxyTarget target);

        /// <summary>
        /// Создать WebClient
        /// </summary>
        /// <param name="target">Тип подключения</param>
        /// <returns>WebClient</returns>
        WebClient CreateWebClient(ProxyTarget target);

        /// <summary>
        /// Создать HttpWebRequest
        /// </summary>
        /// <param name="target">Тип подключения</param>
        /// <param name="url">URL-адрес ресурса, к которому обращается запрос</param>
        /// <returns>HttpWebRequest</returns>
        HttpWebRequest CreateWebRequest(ProxyTarget target, string url);

        /// <summary>
        /// Создать HttpWebRequest
        /// </summary>
        /// <param name="target">Тип подключения</param>
        /// <param name="uri">URI ресурса, к которому обращается запрос</param>
        /// <returns>HttpWebRequest</returns>
        HttpWebRequest CreateWebRequest(ProxyTarget target, Uri uri);

        /// <summary>
        /// Получить результат с IProxy
        /// </summary>
        /// <param name="channel">Тип подключения</param>
        /// <returns>Результат с IProxy</returns>
        GetProxyResult GetProxy(ProxyTarget channel);
    }
}
