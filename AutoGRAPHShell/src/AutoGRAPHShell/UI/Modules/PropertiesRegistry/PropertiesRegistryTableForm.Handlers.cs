using System;
using AGInterfaces;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
	// Handlers the form hooks up that the first commit does not hold.
	public partial class PropertiesRegistryTableForm
	{
		/// <summary>A button of the value editor was pressed: edits the value of the focused entry.</summary>
		private void editValueButton_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			if (gridViewItems.GetFocusedRow() is PropertyTableItem item)
				__editValueButton_Click(item);
		}

		/// <summary>The end date was changed in its editor: keeps it at once, so the row is validated with it.</summary>
		private void endDateEdit_EditValueChanged(object sender, EventArgs e)
		{
			gridViewItems.PostEditor();
		}
	}
}
