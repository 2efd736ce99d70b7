using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace AutoGRAPHSkywave.UI
{
    public partial class SkywavePanel
    {
        /// <summary>
        /// Posts the send settings to the gateway address they name, as the station, and hands back the gateway's
        /// answer (its status report, or the fault it refused the send with).
        /// </summary>
        string SendProtocol(string stationId, string sendSettings)
        {
            string url = Regex.Match(sendSettings, "<url>(.*?)</url>").Groups[1].Value;
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                client.QueryString["StationID"] = stationId;
                try
                {
                    return client.UploadString(url, sendSettings);
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    using (var reader = new StreamReader(ex.Response.GetResponseStream()))
                        return reader.ReadToEnd();
                }
            }
        }
    }
}
