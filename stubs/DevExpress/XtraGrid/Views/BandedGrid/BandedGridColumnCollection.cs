// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>The columns of a banded view: banded columns.</summary>
    public class BandedGridColumnCollection : GridColumnCollection
    {
        public new BandedGridColumn this[int index] => (BandedGridColumn)base[index];

        /// <summary>Adds a shown column of the field, not yet under a band.</summary>
        public BandedGridColumn AddField(string fieldName)
        {
            var column = new BandedGridColumn { FieldName = fieldName, Name = fieldName, Visible = true };
            Add(column);
            return column;
        }

        /// <summary>Adds a shown column with no field (an unbound one), not yet under a band.</summary>
        public BandedGridColumn Add()
        {
            var column = new BandedGridColumn { Visible = true };
            Add(column);
            return column;
        }
    }
}
