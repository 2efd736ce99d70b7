// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Popup
{
    /// <summary>Drop-down window of a PopupContainerEdit.</summary>
    public class PopupContainerForm : PopupBaseForm
    {
        public PopupContainerForm(PopupContainerEdit ownerEdit) : base(ownerEdit)
        {
        }
    }
}
