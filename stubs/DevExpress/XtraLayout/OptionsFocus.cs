// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    public class OptionsFocus
    {
        /// <summary>A click on an item's caption focuses the item's control.</summary>
        public bool AllowFocusControlOnLabelClick { get; set; }
        /// <summary>The tab order of the controls follows their places in the layout.</summary>
        public bool EnableAutoTabOrder { get; set; } = true;
    }
}
