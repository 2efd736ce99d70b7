// Stand-in for DevExpress.Utils.ToolTipItem: one item of a hint, with its image.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ToolTipItem : IDisposable
    {
        public Image Image { get; set; }

        public string Text { get; set; }

        public Font Font { get; set; }

        /// <summary>Gap between the image and the text, in pixels.</summary>
        public int ImageToTextDistance { get; set; }

        public override string ToString()
        {
            return Text ?? string.Empty;
        }

        public virtual void Dispose()
        {
        }
    }
}
