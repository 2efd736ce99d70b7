// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnCollection : Collection<GridColumn>
    {
        /// <summary>The view the columns belong to.</summary>
        internal DevExpress.XtraGrid.Views.Base.ColumnView View;

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            if (item != null)
                item.Owner = this;
        }

        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

        public GridColumn ColumnByFieldName(string fieldName) => this[fieldName];

        /// <summary>Adds a shown column for the field and gives it.</summary>
        public GridColumn AddField(string fieldName)
        {
            var column = new GridColumn { FieldName = fieldName, Caption = fieldName, Name = "col" + fieldName, Visible = true };
            Add(column);
            return column;
        }
    }
}
