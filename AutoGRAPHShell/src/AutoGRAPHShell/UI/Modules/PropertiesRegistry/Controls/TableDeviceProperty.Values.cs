using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    // The entry a row of the table tab stands for, under the names the panel reads it by.
    public partial class TableDeviceProperty
    {
        /// <summary>The value table entry of the row (saved as one entry of the device's table).</summary>
        internal PropertyTableItem TableValue => TableItem;

        /// <summary>The same entry, as the panel reads it when it saves changed groups.</summary>
        internal PropertyTableItem Property => TableItem;
    }
}
