using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// The view of an element selector panel kept with its desktop: search text, column widths and
    /// alignments, sort orders, checked elements and the sizes and places of its edit windows.
    /// </summary>
    [Serializable]
    public class ViewSettings : IAutoGRAPHSettings
    {
        public string findText;
        public bool activeFilter;
        public bool showTotalRow;
        public Guid guid;
        public Guid currentVirtualTreeGuid;
        public SortedSet<Guid> checkedGuids;

        public int nameColumnWidth, numberColumnWidth, identifierColumnWidth, squareColumnWidth, perimeterColumnWidth;
        public HAlignment nameColumnAlignment, numberColumnAlignment, serialNoColumnAlignment, receivingColumnAlignment, messageColumnAlignment,
            identifierColumnAlignment, squareColumnAlignment, perimeterColumnAlignment;
        public int[] columnSortOrders;
        public int[] columnSortIndexes;

        public int columnsEditFormLeft, columnsEditFormTop, columnsEditFormWidth, columnsEditFormHeight;
        public int groupEditFormWidth, groupEditFormHeight;
        public int virtualTreesEditFormWidth, virtualTreesEditFormHeight;

        public string[] Descriptions => null;
    }
}
