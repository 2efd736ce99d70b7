using System;
using System.Collections.Generic;
using System.Linq;

namespace AGInterfaces
{
    /// <summary>
    /// The function a tare table stands for: its points made into entries ordered by input, and the output at any
    /// input, joined linearly or by a natural cubic spline through the points (outside them, the end segments go on).
    /// </summary>
    public static class ComputeTareEntry
    {
        /// <summary>
        /// The entries of the table's complete points (input and output set; for a table that depends on the supply,
        /// a supply above zero), by input; with inverse, input and output change places. Of points with one input the first is kept.
        /// </summary>
        public static List<TareEntry> createList(bool dependsOnSupply, ApproximationType approximation, IEnumerable<TareTableItem> items, bool inverse)
        {
            var entries = new List<TareEntry>();
            if (items == null)
                return entries;
            foreach (TareTableItem item in items)
            {
                if (item == null || item.inputVal == null || item.outputVal == null)
                    continue;
                double input = item.inputVal.Value;
                if (dependsOnSupply)
                {
                    if (item.supplyVal == null || item.supplyVal.Value <= 0)
                        continue;
                    input /= item.supplyVal.Value;
                }
                entries.Add(inverse ? new TareEntry(item.outputVal.Value, input) : new TareEntry(input, item.outputVal.Value));
            }
            return entries
                .GroupBy(e => e.inputVal)
                .Select(g => g.First())
                .OrderBy(e => e.inputVal)
                .ToList();
        }

        /// <summary>The output at the input by the entries (ordered by input); 0 without entries, the only output with one.</summary>
        public static double tareFunc(ApproximationType approximation, double input, IList<TareEntry> entries)
        {
            if (entries == null || entries.Count == 0)
                return 0d;
            if (entries.Count == 1)
                return entries[0].outputVal;
            if (approximation == ApproximationType.Spline && entries.Count > 2 && input >= entries[0].inputVal && input <= entries[entries.Count - 1].inputVal)
                return Spline(input, entries);
            int upper = 1;
            while (upper < entries.Count - 1 && entries[upper].inputVal < input)
                upper++;
            TareEntry a = entries[upper - 1], b = entries[upper];
            return a.outputVal + (b.outputVal - a.outputVal) * (input - a.inputVal) / (b.inputVal - a.inputVal);
        }

        /// <summary>The natural cubic spline through the entries at an input inside them.</summary>
        private static double Spline(double input, IList<TareEntry> entries)
        {
            int n = entries.Count;
            var second = new double[n];
            var u = new double[n];
            for (int i = 1; i < n - 1; i++)
            {
                double sig = (entries[i].inputVal - entries[i - 1].inputVal) / (entries[i + 1].inputVal - entries[i - 1].inputVal);
                double p = sig * second[i - 1] + 2d;
                second[i] = (sig - 1d) / p;
                double slope = (entries[i + 1].outputVal - entries[i].outputVal) / (entries[i + 1].inputVal - entries[i].inputVal)
                    - (entries[i].outputVal - entries[i - 1].outputVal) / (entries[i].inputVal - entries[i - 1].inputVal);
                u[i] = (6d * slope / (entries[i + 1].inputVal - entries[i - 1].inputVal) - sig * u[i - 1]) / p;
            }
            second[n - 1] = 0d;
            for (int k = n - 2; k >= 0; k--)
                second[k] = second[k] * second[k + 1] + u[k];

            int lo = 0, hi = n - 1;
            while (hi - lo > 1)
            {
                int mid = (hi + lo) / 2;
                if (entries[mid].inputVal > input) hi = mid; else lo = mid;
            }
            double h = entries[hi].inputVal - entries[lo].inputVal;
            double a = (entries[hi].inputVal - input) / h;
            double b = (input - entries[lo].inputVal) / h;
            return a * entries[lo].outputVal + b * entries[hi].outputVal
                + ((a * a * a - a) * second[lo] + (b * b * b - b) * second[hi]) * h * h / 6d;
        }
    }
}
