using System;

namespace AGInterfaces
{
    public partial class DevPrmsGroupInfo
    {
        /// <summary>
        /// The parameter named name with the value type addValueType among the groups (in the group
        /// named groupName, or in any group when groupName is empty), and the group it was found in.
        /// </summary>
        public static DevPrmInfo getPrmInfoByName(string groupName, string name, AddValueType addValueType, DevPrmsGroupInfo[] groups, out DevPrmsGroupInfo parentGroup)
        {
            return find(groupName, groups, p => p.name == name && p.addValueType == addValueType, out parentGroup);
        }

        /// <summary>As getPrmInfoByName, by the parameter's alias (its scheme name).</summary>
        public static DevPrmInfo getPrmInfoByAlias(string groupName, string alias, AddValueType addValueType, DevPrmsGroupInfo[] groups, out DevPrmsGroupInfo parentGroup)
        {
            return find(groupName, groups, p => p.alias == alias && p.addValueType == addValueType, out parentGroup);
        }

        private static DevPrmInfo find(string groupName, DevPrmsGroupInfo[] groups, Func<DevPrmInfo, bool> match, out DevPrmsGroupInfo parentGroup)
        {
            parentGroup = null;
            if (groups == null)
                return null;
            foreach (DevPrmsGroupInfo group in groups)
            {
                if (group == null || (!string.IsNullOrEmpty(groupName) && group.name != groupName))
                    continue;
                if (group is DevPrmInfo single && match(single))
                    return single;
                if (group.devPrmInfoArray == null)
                    continue;
                foreach (DevPrmInfo prm in group.devPrmInfoArray)
                {
                    if (prm != null && match(prm))
                    {
                        parentGroup = group;
                        return prm;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The parameter of the arrays' tabular values named ordinateName ("name" or "name.AddValueType", as the current
        /// parameters are keyed), and the group it was found in.
        /// </summary>
        public static DevPrmInfo getPrmInfoByName(string ordinateName, DataArrays arrays, out DevPrmsGroupInfo parentGroup)
        {
            parentGroup = null;
            if (ordinateName == null || arrays == null)
                return null;
            int dot = ordinateName.LastIndexOf('.');
            if (dot > 0 && Enum.TryParse(ordinateName.Substring(dot + 1), out AddValueType addValueType))
                return getPrmInfoByName(string.Empty, ordinateName.Substring(0, dot), addValueType, arrays.tabularPrmsGroupInfoArray, out parentGroup);
            return find(string.Empty, arrays.tabularPrmsGroupInfoArray, p => p.name == ordinateName, out parentGroup);
        }
    }
}
