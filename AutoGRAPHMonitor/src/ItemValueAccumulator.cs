/*
 * Keeps a bounded, oldest-first list of readings, each turning column arrays of device parameters
 * into one row of values with its timestamp and coordinates.
 */
using AGInterfaces;
using System;
using System.Collections.Generic;

namespace AutoGRAPHMonitor
{
    public class ItemValueAccumulator
    {
        public AGInterfaces.DevPrmInfo[] Parms { get; private set; }
        public readonly List<ItemPointValue> Values = new List<ItemPointValue>();
        readonly int maxValuesInList;
        public ItemValueAccumulator(int maxValuesInList)
        {
            this.maxValuesInList = maxValuesInList;
        }

        public void Add(System.Array[] values, DateTime[] udt, Coordinates[] crds, DevPrmInfo[] parms, int startFromIndex = 0)
        {
            // The first call fixes the parameter layout, and later parms arguments are ignored.
            if (Parms == null) Parms = parms;
            // The row count comes from crds, so udt and every used column need at least
            // crds.Length entries. The oldest rows are then cut: with a limit of 4, 3 held and 3
            // added, 2 are removed.
            for (int i = startFromIndex; i < crds.Length; i++)
                Values.Add(new ItemPointValue(values, i, udt[i], crds[i], Parms));
            if (Values.Count > maxValuesInList) Values.RemoveRange(0, Values.Count - maxValuesInList);
        }
    }

    public class ItemPointValue
    {
        public readonly DateTime Timestamp;
        public readonly Coordinates Coord;
        public readonly object[] Values;
        internal ItemPointValue(System.Array[] values, int index, DateTime dt, Coordinates crd, DevPrmInfo[] parms)
        {
            Timestamp = dt;
            Coord = crd;
            Values = new object[parms.Length];
            for (int i = 0; i < Values.Length; i++)
            {
                // A parameter whose creationIndex has no matching column stays null in the row.
                if (parms[i].creationIndex >= values.Length) continue;
                Values[i] = values[parms[i].creationIndex].GetValue(index);
            }
        }
    }
}
