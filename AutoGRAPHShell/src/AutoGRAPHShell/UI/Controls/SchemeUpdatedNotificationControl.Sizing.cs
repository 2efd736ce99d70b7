using System;
using System.Drawing;

namespace AutoGRAPHShell.UI.Controls
{
    public partial class SchemeUpdatedNotificationControl
    {
        /// <summary>
        /// Keeps the background transparent and gives the caption and the description the text colour
        /// of the current skin.
        /// </summary>
        private void UpdateBackColor()
        {
            BackColor = Appearance.BackColor;
            var color = CaptionColor();
            captionItem.AppearanceItemCaption.ForeColor = color;
            descriptionLabel.ForeColor = color;
        }

        /// <summary>
        /// The size the notice takes in the given width: never narrower than its minimum, and as high
        /// as its layout minimum (MaxSize fixes the height there).
        /// </summary>
        public Size GetPreferredSize(int width)
        {
            return new Size(Math.Max(width, MinSize.Width), MaxSize.Height);
        }
    }
}
