// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an image combo box: its items and the image lists their indexes point into.</summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        /// <summary>The index of the button that acts as the editor's action button.</summary>
        public int ActionButtonIndex { get; set; }
        public object LargeImages { get; set; }
        /// <summary>Where the item's image is drawn in the box.</summary>
        public DevExpress.Utils.HorzAlignment GlyphAlignment { get; set; }
        /// <summary>When a click opens the drop-down list.</summary>
        public ShowDropDown ShowDropDown { get; set; } = ShowDropDown.SingleClick;
        public bool SuppressMouseEventOnOuterMouseClick { get; set; }

        public override Control CreateEditorControl()
        {
            var editor = new ImageComboBoxEdit();
            editor.Properties.Items.AddRange(new System.Collections.Generic.List<ImageComboBoxItem>(Items).ToArray());
            editor.Properties.SmallImages = SmallImages;
            editor.Properties.LargeImages = LargeImages;
            return editor;
        }
    }
}
