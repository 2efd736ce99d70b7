/*
 * Holds the form's helpers for clearing chart line selection, matching modifier keys and checking
 * whether a device input falls in a value range, plus disposal that releases llu before the base
 * form.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using TKCommon;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        private void ClearConstantLineSelection()
        {
            // Fill rows are skipped, so only their lines keep any selection.
            foreach (var item in lld.Where(t => !t.IsFillRow).Select(t => t.ChartLineEL))
                item.Selected = false;
        }

        private static bool IsModifierPressed(Keys e)
        {
            // Exact equality, so extra held modifiers make this false.
            return ModifierKeys == e;
        }
        private static bool IsInputInTaringRange(AGInterfaces.DeviceInput e)
        {
            // Inclusive, by underlying enum value, covering every value between both ends.
            return e >= AGInterfaces.DeviceInput.Length && e <= AGInterfaces.DeviceInput.Force;
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // llu is disposed only on explicit disposal, not from the finalizer path.
            if (disposing && (llu != null))
            {
                llu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
