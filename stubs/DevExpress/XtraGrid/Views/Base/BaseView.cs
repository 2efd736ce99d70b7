// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.ComponentModel;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A way of showing the rows a grid control is bound to.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        /// <summary>The bound object of the row (its index in the grid's list), or null for a handle that is no row.</summary>
        public virtual object GetRow(int rowHandle)
        {
            System.Collections.IList list = GridControl?.DataList;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        public string Name { get; set; }

        private DevExpress.Data.DataController dataController;
        /// <summary>The rows of the grid's bound list, by handle.</summary>
        public DevExpress.Data.DataController DataController => dataController ?? (dataController = new DevExpress.Data.DataController(() => GridControl?.DataList));
        private GridControl gridControl;

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                if (ReferenceEquals(gridControl, value)) return;
                GridControl prevControl = gridControl;
                gridControl = value;
                OnGridControlChanged(prevControl);
            }
        }

        /// <summary>Called after the view was handed another grid control (prevControl: the one before).</summary>
        protected virtual void OnGridControlChanged(GridControl prevControl)
        {
        }

        /// <summary>Ends the edit of the cell being edited, keeping its value (a grid view posts its open editor).</summary>
        public virtual void CloseEditor()
        {
        }

        private int updateLock;

        /// <summary>Holds back showing the bound list until EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateLock++;
        }

        /// <summary>Shows the bound list again once the last BeginUpdate is ended.</summary>
        public void EndUpdate()
        {
            if (updateLock > 0 && --updateLock == 0)
                GridControl?.RefreshDataSource();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The skin the view draws with.</summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }
}
