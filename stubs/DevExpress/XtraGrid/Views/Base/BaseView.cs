// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.ComponentModel;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>A way of showing the rows a grid control is bound to.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }

        /// <summary>Ends the edit of the cell being edited, keeping its value.</summary>
        public void CloseEditor()
        {
            GridControl?.Table.EndEdit();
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
    }
}
