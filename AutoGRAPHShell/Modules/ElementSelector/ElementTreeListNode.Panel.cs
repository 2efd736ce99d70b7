using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    public partial class ElementTreeListNode
    {
        /// <summary>The place of this row among the rows the selector's search found (0: not found).</summary>
        public int foundIndex;

        /// <summary>The kind of the row's data source (None: the row is no data source).</summary>
        public AGInterfaces.SourceType SourceType => sourceInfo?.sourceType ?? AGInterfaces.SourceType.None;

        /// <summary>Whether the row is checked in the selector.</summary>
        public bool IsSelected;

        /// <summary>Messages of the element (or of a device under the group) are waiting.</summary>
        public bool Message;

        /// <summary>
        /// Comparers of two rows by the selector's columns, in the order of its columns: name, number,
        /// identifier, serial number, receiving, message time (the source's time), square, perimeter.
        /// </summary>
        public static readonly Func<ElementTreeListNode, ElementTreeListNode, int>[] CompareNodes =
        {
            (a, b) => string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase),
            (a, b) => CompareNumbers(a.Number, b.Number),
            (a, b) => string.Compare(a.Identifier, b.Identifier, StringComparison.CurrentCultureIgnoreCase),
            (a, b) => Nullable.Compare(a.SerialNo, b.SerialNo),
            (a, b) => a.Receiving.CompareTo(b.Receiving),
            (a, b) => Nullable.Compare(a.sourceInfo?.dateTime, b.sourceInfo?.dateTime),
            (a, b) => CompareNumbers(a.Square, b.Square),
            (a, b) => CompareNumbers(a.Perimeter, b.Perimeter),
        };

        /// <summary>Texts holding numbers compare as numbers; others as text.</summary>
        private static int CompareNumbers(string a, string b)
        {
            if (double.TryParse(a, out double x) && double.TryParse(b, out double y))
                return x.CompareTo(y);
            return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>The row's values by name: what it shows and where its data comes from.</summary>
        public IEnumerable<KeyValuePair<string, object>> GetProperties()
        {
            var properties = new Dictionary<string, object>
            {
                { nameof(GUID), GUID },
                { nameof(Name), Name },
                { nameof(Number), Number },
                { nameof(SerialNo), SerialNo },
                { nameof(Identifier), Identifier },
                { nameof(path), path },
            };
            if (sourceInfo != null)
                properties.Add(nameof(sourceInfo), sourceInfo);
            foreach (var pair in properties)
                if (pair.Value != null)
                    yield return pair;
        }
    }
}
