/*
 * Extension helpers for talking to a sync server over HTTP. They attach credential and version
 * headers to a WebClient, convert strings to and from Base64 through UTF-16 bytes, turn a typed
 * server address into an endpoint URL, and strip characters that are not allowed in file names.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.SyncServer
{
    public static class HttpExtenders
    {
        public static void AddStandardHeaders(this WebClient client, string login, string pass)
        {
            // Values are percent-escaped so that non-ASCII or reserved characters survive as
            // header values.
            client.Headers.Add("login", Uri.EscapeDataString(login));
            client.Headers.Add("pass", Uri.EscapeDataString(pass));
            client.Headers.Add("version", Application.ProductVersion);
        }

        public static string FromBase64(this string value)
        {
            // The Base64 payload holds UTF-16 bytes, which are re-encoded to the system code page
            // before decoding, so characters missing from that code page are lost.
            return Encoding.Default.GetString(Encoding.Convert(Encoding.Unicode, Encoding.Default,
                Convert.FromBase64String(value)));
        }

        public static string ToBase64(this string value)
        {
            return
                Convert.ToBase64String(Encoding.Convert(Encoding.Default, Encoding.Unicode,
                    Encoding.Default.GetBytes(value)));
        }

        internal static string BuildEndpointUrl(this string address, int port, string fileName)
        {
            string httpPrefix = Uri.UriSchemeHttp + Uri.SchemeDelimiter;
            string httpsPrefix = Uri.UriSchemeHttps + Uri.SchemeDelimiter;
            // The whole address is lowercased, including any directory part.
            address = address.ToLower();

            if (address.StartsWith(httpPrefix))
                address = address.Substring(httpPrefix.Length);
            else if (address.StartsWith(httpsPrefix))
                address = address.Substring(httpsPrefix.Length);

            if (address.EndsWith("/") || address.EndsWith(@"\"))
                address = address.TrimEnd('/', '\\');

            var index = address.IndexOf('/');
            // A directory is split off only when a slash follows a non-empty host.
            if (index > 0)
            {
                var host = address.Substring(0, index);
                var directory = address.Substring(index + 1);

                if (directory.EndsWith("/"))
                    directory = directory.TrimEnd('/');

                if (directory.EndsWith(@"\"))
                    directory = directory.TrimEnd('\\');

                return string.Format("{4}{0}:{1}/{2}/{3}", host, port, directory, fileName,
                    port == 443 ? httpsPrefix : httpPrefix);
            }
            return string.Format("{3}{0}:{1}/{2}", address, port, fileName, port == 443 ? httpsPrefix : httpPrefix);
        }

        public static string FilterInvalidChars(this string name)
        {
            // Null or empty names are returned unchanged.
            if (string.IsNullOrEmpty(name))
                return name;
            // '*' and '\' are replaced here rather than dropped by the filter below.
            name = name.Replace('*', ' ');
            name = name.Replace('\\', '_');
            var invalidChars = Path.GetInvalidFileNameChars().Concat(Path.GetInvalidPathChars()).Distinct().ToArray();
            return new string(name.ToCharArray().Where(e => !invalidChars.Contains(e)).ToArray());
        }
    }
}
