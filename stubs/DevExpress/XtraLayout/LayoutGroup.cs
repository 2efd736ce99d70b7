// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    /// <summary>Base of the layout groups.</summary>
    public abstract class LayoutGroup : BaseLayoutItem
    {
        public LayoutMode LayoutMode { get; set; }
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public BaseLayoutItemCustomizationOptions OptionsCustomization { get; } = new BaseLayoutItemCustomizationOptions();

        /// <summary>Unselects every item in the group and its sub-groups.</summary>
        public abstract void ClearSelection();
    }
}
