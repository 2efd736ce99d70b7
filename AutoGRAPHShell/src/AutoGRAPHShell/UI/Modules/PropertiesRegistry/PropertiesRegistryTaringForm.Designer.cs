using System.Linq;
using System.Windows.Forms;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DeselectFilteredLines()
        {
            foreach (var v in this.chartBindingList.Where(e => e.Selectable).Select(e => e.ConstantLine))
            {
                v.Selected = false;
            }
        }

        private static bool IsModifierKeyDown(Keys e) => Control.ModifierKeys == e;

        private static bool IsDeviceInputInRange(DeviceInput e) =>
            (int)e >= 8 && (int)e <= 15;
    }
}
