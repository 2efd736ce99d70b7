// Stand-in for the maker's InternetMaps library: the description of one internet map kind.
using System.Drawing;

namespace InternetMaps
{
    public class InternetMapInfo
    {
        public InternetMapType publicMapType;
        public string publicNameMap;
        public string publicNameMapEngl;
        public string publicNameCompany;
        public string publicNameCompanyEngl;
        /// <summary>The kind's icon (blank here).</summary>
        public Image publicImageMap = new Bitmap(16, 16);
        public string companySite;
        /// <summary>Whether the user may enter the map's licence key; publicApiKey holds it, strLicense the given one.</summary>
        public bool publicEnabledEditLicense;
        public string publicApiKey;
        public string strLicense;
        /// <summary>The map kind this one is drawn over (a layer of it); null for a map of its own.</summary>
        public InternetMapType? ParentMapType;
        public bool ReloadTileEnabled;
    }
}
