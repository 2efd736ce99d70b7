// Stand-in for DevExpress (OptionsPrintControl): the looks of a printed layout, kept as plain properties.
using DevExpress.Utils;

namespace DevExpress.XtraLayout
{
    public class OptionsPrintControl
    {
        public AppearanceObject AppearanceGroupCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
    }
}
