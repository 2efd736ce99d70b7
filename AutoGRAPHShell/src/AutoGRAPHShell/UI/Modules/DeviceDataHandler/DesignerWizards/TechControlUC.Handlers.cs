using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public partial class TechControlUC
	{
		/// <summary>Adds an inspected object under a new name (the new object's caption, numbered past the names taken) and opens its name's editor.</summary>
		private void btnAddObject_Click(object sender, EventArgs e)
		{
			string name = NewObjectStr;
			for (int i = 2; bl_Rows.Any(row => string.Equals(row.Name, name, StringComparison.OrdinalIgnoreCase)); i++)
				name = NewObjectStr + i;
			bl_Rows.Add(new InspectedObjectViewModel { Name = name });
			gv_DesignerRows.FocusedRowHandle = gv_DesignerRows.GetRowHandle(bl_Rows.Count - 1);
			gv_DesignerRows.FocusedColumn = gvObjectName;
			gv_DesignerRows.ShowEditor();
		}

		/// <summary>
		/// The focused object's buttons: Plus adds a parameter to it (while parameters are left to pick) and shows them,
		/// Delete removes the object once the user agrees.
		/// </summary>
		private void Lookup_Object_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			int rowHandle = gv_DesignerRows.FocusedRowHandle;
			int row = gv_DesignerRows.GetDataSourceRowIndex(rowHandle);
			if (row < 0 || row >= bl_Rows.Count)
				return;
			switch (e.Button.Kind)
			{
				case ButtonPredefines.Plus:
					if (bl_Rows[row].Parameters.Count >= prmListSource.Count)
						return;
					bl_Rows[row].Parameters.Add(new ParameterViewModel());
					gv_DesignerRows.SetMasterRowExpanded(rowHandle, true);
					break;
				case ButtonPredefines.Delete:
					if (XtraMessageBox.Show(this, DeleteText, DeleteCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
						bl_Rows.RemoveAt(row);
					break;
			}
		}

		/// <summary>A parameter was picked for a detail row: the row takes it at once (its interval editors follow its kind).</summary>
		private void repositoryItemGridLookUpEdit1_EditValueChanged(object sender, EventArgs e)
		{
			((GridView)gridControl1.FocusedView).PostEditor();
		}
	}
}
