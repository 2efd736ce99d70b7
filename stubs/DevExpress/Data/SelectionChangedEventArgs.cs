// Stand-in for DevExpress.Data.SelectionChangedEventArgs: which row was selected or unselected.
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, -1) { }

        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
        {
            Action = action;
            ControllerRow = controllerRow;
        }

        /// <summary>Add (selected), Remove (unselected) or Refresh (the whole selection changed).</summary>
        public CollectionChangeAction Action { get; }

        /// <summary>The row concerned; -1 when the whole selection changed.</summary>
        public int ControllerRow { get; }
    }
}
