/*
 * Event payloads for grid column layout changes. One carries a map from column name to position,
 * the other one column's name and its new width. Both values are set once in the constructor and
 * are read-only afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RennoNo.UI.Module
{
    public class ColumnPositionChangedEventArgs : EventArgs
    {
        public Dictionary<string, int> ColumnsPositions { get; private set; }

        public ColumnPositionChangedEventArgs(Dictionary<string, int> columnsPositions)
        {
            ColumnsPositions = columnsPositions;
        }
    }

    public class ColumnWidthChangedEventsArgs : EventArgs
    {
        public string ColumnName { get; private set; }
        public int ColumnWidth { get; private set; }

        public ColumnWidthChangedEventsArgs(string columnName, int columnWidth)
        {
            ColumnName = columnName;
            ColumnWidth = columnWidth;
        }
    }
}
