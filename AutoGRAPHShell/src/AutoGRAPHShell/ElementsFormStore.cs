using System;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The settings window of an element type: as OptionsFormStore, plus the element to select on opening.
    /// </summary>
    public class ElementsFormStore : OptionsFormStore
    {
        public Guid guid { get; set; }

        public int nameColumnWidth { get; set; }

        public int numberColumnWidth { get; set; }

        public int[] columnSortOrders { get; set; }

        public int[] columnSortIndexes { get; set; }

        public bool selectParentNode { get; set; }
    }
}
