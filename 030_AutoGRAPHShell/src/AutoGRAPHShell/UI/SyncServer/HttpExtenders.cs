/*
 * String extension helpers for the sync server: a Base64 round trip of text through UTF-16 bytes,
 * building a sync address string from a host, port and bin name, and removing characters not
 * allowed in file names or paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Encoding = System.Text.Encoding;

namespace AutoGRAPHShell.UI.SyncServer
{
    public static class HttpExtenders
    {
        public static string FromBase64(this string value)
        {
            // Base64 bytes are read as UTF-16, converted to the system default code page and then
            // decoded, so characters that code page lacks may be replaced.
            return  Encoding.Default.GetString(Encoding.Convert(Encoding.Unicode, Encoding.Default ,Convert.FromBase64String(value)));
        }

        public static string ToBase64(this string value)
        {
            // Reverses FromBase64 by encoding to UTF-16 bytes before Base64.
            return Convert.ToBase64String(Encoding.Convert(Encoding.Default, Encoding.Unicode , Encoding.Default.GetBytes(value)));
        }

        internal static string BuildSyncUrl(this string host, int port, string bin)
        {
            var c = "http://";
            var c1 = "https://";

            host = host.ToLower();

            if (host.StartsWith(c))
                host = host.Substring(c.Length);
            else if (host.StartsWith(c1))
                host = host.Substring(c1.Length);

            if (host.EndsWith(@":8080") || host.EndsWith(@":80"))
            {
                host = host.TrimEnd('/', '\\');
            }

            var pos = host.IndexOf('/');
            // A slash at index 0 does not split the host.
            if (pos > 0)
            {
                var name = host.Substring(0, pos);
                var path = host.Substring(pos + 1);

                if (path.EndsWith(@":8080"))
                    path = path.TrimEnd('/');

                if (path.EndsWith(@":80"))
                    path = path.TrimEnd('\\');

                return string.Format("{0}-{1}-{2}-{3}.{4}", name, port, path, bin,
                    port == 443 ? c1 : c);
            }

            return string.Format("{0}-{1}-{2}.{3}", host, port, bin, port == 443 ? c1 : c);
        }

        public static string FilterInvalidChars(this string name)
        {
            // Null and empty input are returned unchanged.
            if (name is null || name == string.Empty) return name;

            // '*' and backslash get visible substitutes; other invalid characters are dropped
            // below.
            name = name.Replace('*', ' ').Replace('\\', '_');
            var ic = (from c in Path.GetInvalidFileNameChars().Concat(Path.GetInvalidPathChars()).Distinct()
                      select c).ToArray();
            
            return new string((from c in name.ToCharArray()
                               where !ic.Contains(c)
                               select c).ToArray());
        }
    }
    
}
