using System;

namespace AGInterfaces
{
    /// <summary>
    /// Description of one parameter of a device; a parameter is a kind of parameter-group entry
    /// (the code lists both in DevPrmsGroupInfo arrays and tells them apart with "is DevPrmInfo").
    /// </summary>
    [Serializable]
    public class DevPrmInfo : DevPrmsGroupInfo
    {
        public DevPrmInfo()
        {
        }
    }
}
