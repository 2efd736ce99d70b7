using System.Text;
using AutoGRAPHShell.Helpers;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public static class SchemeInfoExtenders
    {
        /// <summary>The scheme's info read from the header the server keeps with it; null when it keeps none.</summary>
        public static SchemeStoreInfo GetSchemeStoreInfo(this SchemeInfo schemeInfo)
        {
            return string.IsNullOrEmpty(schemeInfo.Header)
                ? null
                : SchemeStoreInfoHelper.CreateFrom(Encoding.UTF8.GetBytes(schemeInfo.Header));
        }
    }
}
