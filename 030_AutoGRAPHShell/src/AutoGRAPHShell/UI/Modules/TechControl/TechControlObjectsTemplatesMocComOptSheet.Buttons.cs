using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    public partial class TechControlObjectsTemplatesMocComOptSheet
    {
        /// <summary>The name's button is drawn only for a row that holds an object.</summary>
        private void OnObjectNameCustomDrawButton(object sender, CustomDrawButtonEventArgs e)
        {
            e.Button.Enabled = gridView.GetFocusedRow() is InspectedObjectData;
        }

        /// <summary>The name's button adds a new object template after the focused one and focuses it.</summary>
        private void OnObjectNameButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            gridView.CloseEditor();
            var added = new InspectedObjectData();
            int index = _objects.IndexOf(gridView.GetFocusedRow() as InspectedObjectData) + 1;
            _objects.Insert(index, added);
            gridControl.RefreshDataSource();
            gridView.FocusedRowHandle = index;
        }
    }
}
