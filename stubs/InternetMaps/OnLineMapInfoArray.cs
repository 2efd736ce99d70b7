// Stand-in for the maker's InternetMaps library: the internet map kinds, their licence keys (kept in a key file,
// "<map kind>=<key>" lines) and the tile server lists. Nothing is fetched from the internet here: the server lists
// are read only to tell whether the file is there.
using System;
using System.IO;
using System.Linq;

namespace InternetMaps
{
    public static class OnLineMapInfoArray
    {
        public static InternetMapInfo[] onLineMapInfo =
        {
            new InternetMapInfo { publicMapType = InternetMapType.RoadMap, publicNameMap = "RoadMap", publicNameMapEngl = "RoadMap" },
            new InternetMapInfo { publicMapType = InternetMapType.BingMap, publicNameMap = "BingMap", publicNameMapEngl = "BingMap", publicEnabledEditLicense = true },
            new InternetMapInfo { publicMapType = InternetMapType.MapBoxImageCloud, publicNameMap = "MapBoxImageCloud", publicNameMapEngl = "MapBoxImageCloud", publicEnabledEditLicense = true },
            new InternetMapInfo { publicMapType = InternetMapType.MapBoxImageCloud100, publicNameMap = "MapBoxImageCloud100", publicNameMapEngl = "MapBoxImageCloud100", publicEnabledEditLicense = true, ParentMapType = InternetMapType.MapBoxImageCloud }
        };

        public static InternetMapInfo GetMap(InternetMapType type)
        {
            return onLineMapInfo.FirstOrDefault(info => info.publicMapType == type) ?? onLineMapInfo[0];
        }

        /// <summary>A map others are drawn over (some kind names it as its parent).</summary>
        public static bool IsParent(InternetMapType type)
        {
            return onLineMapInfo.Any(info => info.ParentMapType == type);
        }

        public static bool IsParentAndChild(InternetMapType parent, InternetMapType child)
        {
            return GetMap(child).ParentMapType == parent;
        }

        public static bool IsReloadTileEnabled(InternetMapType type)
        {
            return GetMap(type).ReloadTileEnabled;
        }

        /// <summary>Tile pictures hold no objects to pick.</summary>
        public static bool IsSelectingObjects(InternetMapType type)
        {
            return false;
        }

        public static ResultMapsUrlsOperation LoadFileApiKey(string path)
        {
            try
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && Enum.TryParse(line.Substring(0, eq).Trim(), out InternetMapType type))
                        GetMap(type).publicApiKey = line.Substring(eq + 1).Trim();
                }
                return ResultMapsUrlsOperation.Success();
            }
            catch (Exception ex)
            {
                return ResultMapsUrlsOperation.Error(ex.Message);
            }
        }

        public static ResultMapsUrlsOperation SaveFileApiKey(string path)
        {
            try
            {
                File.WriteAllLines(path, onLineMapInfo.Where(info => info.publicEnabledEditLicense).Select(info => info.publicMapType + "=" + info.publicApiKey));
                return ResultMapsUrlsOperation.Success();
            }
            catch (Exception ex)
            {
                return ResultMapsUrlsOperation.Error(ex.Message);
            }
        }

        public static ResultMapsUrlsOperation LoadMapsUrls(string path)
        {
            return File.Exists(path) ? ResultMapsUrlsOperation.Success() : ResultMapsUrlsOperation.Error("No file " + path);
        }

        public static ResultMapsUrlsOperation LoadFileServerMapsUrls(string path)
        {
            return LoadMapsUrls(path);
        }
    }
}
