// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    /// <summary>The customization window a layout control shows by default: lists the hidden items.</summary>
    public class CustomizationForm : Customization.UserCustomizationForm
    {
        private readonly System.Windows.Forms.ListBox hiddenItems = new System.Windows.Forms.ListBox { Dock = System.Windows.Forms.DockStyle.Fill };

        public CustomizationForm()
        {
            Text = "Customization";
            Size = new System.Drawing.Size(240, 320);
            Controls.Add(hiddenItems);
            VisibleChanged += delegate
            {
                hiddenItems.Items.Clear();
                if (OwnerControl == null)
                    return;
                foreach (var item in OwnerControl.HiddenItems)
                    hiddenItems.Items.Add(item.Text ?? item.Name ?? string.Empty);
            };
        }
    }
}
