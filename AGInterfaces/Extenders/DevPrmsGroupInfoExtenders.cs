using System.Collections.Generic;

namespace AGInterfaces.Extenders
{
    /// <summary>
    /// Helpers over a device's parameter tree.
    /// </summary>
    public static class DevPrmsGroupInfoExtenders
    {
        /// <summary>The parameters of the tree (groups left out), depth first.</summary>
        public static DevPrmInfo[] Flatten(this DevPrmsGroupInfo[] parms)
        {
            var flat = new List<DevPrmInfo>();
            Flatten(parms, flat);
            return flat.ToArray();
        }

        static void Flatten(DevPrmsGroupInfo[] parms, List<DevPrmInfo> flat)
        {
            if (parms == null)
                return;
            foreach (var p in parms)
            {
                if (p is DevPrmInfo parm)
                    flat.Add(parm);
                Flatten(p.devPrmInfoArray, flat);
            }
        }
    }
}
