using System;

namespace AGInterfaces
{
    /// <summary>
    /// Group of parameters of a device; it is itself a parameter description (name, caption,
    /// statuses) and holds its members in devPrmInfoArray.
    /// </summary>
    [Serializable]
    public class DevPrmsGroupInfo : DevPrmInfo
    {
        public DevPrmInfo[] devPrmInfoArray;

        public DevPrmsGroupInfo()
        {
        }
    }
}
