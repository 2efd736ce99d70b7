/*
 * Flattens the value sequences of every GetDeviceList entry into one array of distinct integers.
 */
using System.Linq;

namespace AutoGRAPHShell.UI
{
    public static class DevList
    {
        #region Miscellaneous

        public static int[] createDevList(AGInterfaces.IDeviceAccessInfo devAccessInfo)
        {
            var devList =
                devAccessInfo.GetDeviceList()
                .SelectMany(d => d.Value)
                .Distinct().ToArray();
            return devList;
        }

        #endregion
    }
}
