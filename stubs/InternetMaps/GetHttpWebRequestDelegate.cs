// Stand-in for the maker's InternetMaps library: how the caller makes its web requests (proxy). The stand-in
// fetches nothing from the internet, so it never calls it.
using System.Net;

namespace InternetMaps
{
    public delegate HttpWebRequest GetHttpWebRequestDelegate(string url);
}
