using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

// Members the module's own code calls and no file holds, written from their calls.
internal partial class MapModule
{
    /// <summary>The captions of a parameter's statuses, in the order they are defined (empty when none has one).</summary>
    private string GetStatusesText(DevPrmInfo prm)
    {
        IEnumerable<DevSwitchPrmStatusInfo> statuses = (prm.onStatusesInfo ?? new DevSwitchPrmStatusInfo[0]).Concat(prm.offStatusInfo ?? new DevSwitchPrmStatusInfo[0]);
        return string.Join(", ", statuses.Select(status => status.description).Where(text => !string.IsNullOrEmpty(text)));
    }

    /// <summary>The property tables asked for earlier are kept with the new ones (shown when either asked).</summary>
    private void MergePropertyTables(Dictionary<PropertyTable, bool> curr, Dictionary<PropertyTable, bool> old)
    {
        foreach (KeyValuePair<PropertyTable, bool> pair in old)
            curr[pair.Key] = curr.TryGetValue(pair.Key, out bool shown) ? shown | pair.Value : pair.Value;
    }
}
