using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell;

namespace AGInterfaces
{
    /// <summary>
    /// A band of the trips and stages grids as a preset keeps it: its caption (the user's one in description when
    /// set), the bands nested in it and its columns, each fixed to a device parameter.
    /// </summary>
    [Serializable]
    public class AGFixedBandInfo
    {
        public string caption;
        public StoreMultiCaption description;
        public List<AGFixedBandInfo> children = new List<AGFixedBandInfo>();
        public List<AGFixedColumnInfo> columns = new List<AGFixedColumnInfo>();

        /// <summary>
        /// A band for every kind of value (captions by AddValueType in kindCaptions) that some parameter of the groups
        /// is shown as, holding a band for each group with a column for each of its parameters of that kind.
        /// </summary>
        public static List<AGFixedBandInfo> createFixedColumns(DevPrmsGroupInfo[] groups, MultiCaption[] kindCaptions)
        {
            var bands = new List<AGFixedBandInfo>();
            if (groups == null)
                return bands;
            for (int kind = 0; kind < kindCaptions.Length; kind++)
            {
                var kindBand = new AGFixedBandInfo { caption = kindCaptions[kind].Caption, description = kindCaptions[kind].CreateStore() };
                foreach (DevPrmsGroupInfo group in groups)
                {
                    var prms = (group.devPrmInfoArray ?? new DevPrmInfo[0]).Where(p => (int)p.addValueType == kind).ToList();
                    if (prms.Count == 0)
                        continue;
                    var groupBand = new AGFixedBandInfo { caption = group.caption ?? group.name };
                    groupBand.columns.AddRange(prms.Select(p => new AGFixedColumnInfo
                    {
                        name = p.name, addValueType = p.addValueType, width = p.columnWidth, rowCount = 1
                    }));
                    kindBand.children.Add(groupBand);
                }
                if (kindBand.children.Count > 0)
                    bands.Add(kindBand);
            }
            return bands;
        }
    }
}
