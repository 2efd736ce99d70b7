// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Controls
{
    /// <summary>An item of an image combo box: the text shown, the value it stands for and its image's index.</summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem()
        {
        }

        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public ImageComboBoxItem(string description, object value)
            : this(description, value, -1)
        {
        }

        /// <summary>An item showing the image of the index, with the index as its value.</summary>
        public ImageComboBoxItem(int imageIndex)
            : this(imageIndex, imageIndex)
        {
        }

        /// <summary>An item for the value shown by its image alone (its text is the value's).</summary>
        public ImageComboBoxItem(int value, int imageIndex)
            : this(System.Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture), value, imageIndex)
        {
        }

        /// <summary>An item with its text and its image's index, standing for no value.</summary>
        public ImageComboBoxItem(string description, int imageIndex)
            : this(description, null, imageIndex)
        {
        }

        /// <summary>An item for a value of any kind shown by its image (its text is the value's).</summary>
        public ImageComboBoxItem(object value, int imageIndex)
            : this(System.Convert.ToString(value, System.Globalization.CultureInfo.CurrentCulture), value, imageIndex)
        {
        }

        public string Description { get; set; }

        public object Value { get; set; }

        public int ImageIndex { get; set; } = -1;

        public override string ToString()
        {
            return Description ?? (Value == null ? string.Empty : Value.ToString());
        }
    }
}
