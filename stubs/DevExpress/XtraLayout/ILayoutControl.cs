// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    /// <summary>Customization switches of a layout control.</summary>
    public interface ILayoutControl
    {
        bool EnableCustomizationForm { get; set; }
        bool EnableCustomizationMode { get; set; }
    }
}
