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

        /// <summary>Whether the group's header shows the button that folds the group.</summary>
        public bool ExpandButtonVisible { get; set; }

        /// <summary>A folded group hides its items; the layout control tells of each change (GroupExpandChanging before, GroupExpandChanged after).</summary>
        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value)
                    return;
                Owner?.OnGroupExpandChanging(this);
                expanded = value;
                Owner?.OnGroupExpandChanged(this);
            }
        }
        private bool expanded = true;

        /// <summary>Unselects every item in the group and its sub-groups.</summary>
        public abstract void ClearSelection();
    }
}
