using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace JallaDex.UI
{
	/// <summary>
	/// The attribute window of a layer file in the conversion form: the layer's attribute table in a grid, with the
	/// file's name as caption (written from its caller, ConvertTypeMapForm).
	/// </summary>
	public class GridDataBaseForm : XtraForm
	{
		private readonly GridControl gridControl;
		private readonly GridView gridView;
		private ConvertTypeMapForm.ImportMapParam importParam;

		public GridDataBaseForm()
		{
			gridControl = new GridControl { Name = "gridControl", Dock = DockStyle.Fill };
			gridView = new GridView(gridControl) { Name = "gridView" };
			gridControl.MainView = gridView;
			Controls.Add(gridControl);
			Name = "GridDataBaseForm";
		}

		/// <summary>The layer shown: its attribute table in the grid.</summary>
		public ConvertTypeMapForm.ImportMapParam ImportParam
		{
			get { return importParam; }
			set
			{
				importParam = value;
				Text = value?.FileName;
				gridControl.DataSource = value?.dataTable;
			}
		}
	}
}
