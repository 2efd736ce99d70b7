// Stand-in for DevExpress (OptionsPrintItem): the looks of a layout item when printed, kept as plain properties.
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public class OptionsPrintItem
    {
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
    }
}
