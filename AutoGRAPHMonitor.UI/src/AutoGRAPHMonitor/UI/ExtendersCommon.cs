/*
 * Extension methods search a tree of device parameter groups for the first entry whose name or
 * alias matches, ignoring case. Each walks the array in order, tests an element that is a
 * DevPrmInfo, then searches its devPrmInfoArray depth-first before moving to the next element. A
 * null array yields null.
 */
namespace AutoGRAPHMonitor.UI
{
    public static class ExtendersCommon
    {
        public static readonly char[] SEPARATORS = new char[] { ',', ';', ' ' };

        public static AGInterfaces.DevPrmInfo getByName(this AGInterfaces.DevPrmsGroupInfo[] parms, string name)
        {
            if (parms == null)
            {
                return null;
            }
            for (int i = 0; i < parms.Length; i++)
            {
                AGInterfaces.DevPrmsGroupInfo parm = parms[i];
                // The as cast gives null for plain groups, so they are only searched through,
                // never returned.
                AGInterfaces.DevPrmInfo p = parm as AGInterfaces.DevPrmInfo;
                if (p != null)
                {
                    // With ignoreCase true, a requested "speed" matches a stored "Speed".
                    if (string.Compare(p.name, name, true) == 0)
                    {
                        return p;
                    }
                }
                // A child array that is null ends this branch at the guard above and returns null.
                AGInterfaces.DevPrmInfo result = getByName(parm.devPrmInfoArray, name);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }
        public static AGInterfaces.DevPrmInfo getByAlias(this AGInterfaces.DevPrmsGroupInfo[] parms, string alias)
        {
            if (parms == null)
            {
                return null;
            }
            for (int i = 0; i < parms.Length; i++)
            {
                AGInterfaces.DevPrmsGroupInfo parm = parms[i];
                AGInterfaces.DevPrmInfo p = parm as AGInterfaces.DevPrmInfo;
                if (p != null)
                {
                    // Same depth-first search as getByName, but it compares alias instead of name.
                    if (string.Compare(p.alias, alias, true) == 0)
                    {
                        return p;
                    }
                }
                AGInterfaces.DevPrmInfo result = getByAlias(parm.devPrmInfoArray, alias);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }
    }
}
