// Plain stand-in for the maker's Tacho library: works out a driver's days from a DDD file's activity records (each
// record lasts until the next one, split at midnight). The stand-in DDD reader decodes no records, so a file gives
// no days.
using System;
using System.Collections.Generic;
using System.Linq;
using Tachograph;

namespace Tacho
{
    public static class ExtendersPublic
    {
        public static CalculatedDriverActivity[] CalculateActivities(DDDFile file)
        {
            var records = (file?.Activities ?? new TA_ActivityRecord[0]).OrderBy(r => r.DT).ToArray();
            var items = new List<CalculatedDriverActivityItem>();
            for (int i = 0; i + 1 < records.Length; i++)
            {
                DateTime start = records[i].DT;
                DateTime end = records[i + 1].DT;
                while (start < end)
                {
                    DateTime stop = start.Date.AddDays(1) < end ? start.Date.AddDays(1) : end;
                    items.Add(new CalculatedDriverActivityItem { DT = start, Duration = stop - start, ActivityType = records[i].ActivityType });
                    start = stop;
                }
            }
            return items.GroupBy(i => i.DT.Date)
                .Select(g => new CalculatedDriverActivity { DT = g.Key, Items = g.ToArray() })
                .ToArray();
        }
    }
}
