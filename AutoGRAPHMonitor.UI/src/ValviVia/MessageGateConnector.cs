using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace ValviVia
{
    /// <summary>
    /// Posts messages to the message gate (HTTP or HTTPS, JSON) with the account's token. The gate is at the address the
    /// appSetting MessageGate.Address names (host:port; this machine when not set).
    /// </summary>
    public class MessageGateConnector
    {
        public const string AddressSetting = "MessageGate.Address";
        /// <summary>The gate's address when the setting names none: this machine.</summary>
        public const string DefaultAddress = "127.0.0.1:8095";

        private readonly string token;
        private readonly bool ssl;
        private readonly IWebProxy proxy;

        public MessageGateConnector(string token, bool ssl, IWebProxy proxy)
        {
            this.token = token;
            this.ssl = ssl;
            this.proxy = proxy;
        }

        /// <summary>The gate's address for messages.</summary>
        public Uri Address => new Uri((ssl ? "https://" : "http://") + (ConfigurationManager.AppSettings[AddressSetting] ?? DefaultAddress) + "/messages");

        /// <summary>Sends the message; the gate's answer for each recipient.</summary>
        public async Task<SendMessageResponse> PostAsync(SendMessageItem item)
        {
            var request = (HttpWebRequest)WebRequest.Create(Address);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
            if (proxy != null)
                request.Proxy = proxy;
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(item));
            using (var stream = await request.GetRequestStreamAsync().ConfigureAwait(false))
                await stream.WriteAsync(body, 0, body.Length).ConfigureAwait(false);
            using (var response = await request.GetResponseAsync().ConfigureAwait(false))
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return JsonConvert.DeserializeObject<SendMessageResponse>(await reader.ReadToEndAsync().ConfigureAwait(false)) ?? new SendMessageResponse();
        }
    }
}
