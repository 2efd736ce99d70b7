// Stand-in for DevExpress (SkinColor): colours of a skin element.
using System;

namespace DevExpress.Skins
{
    public class SkinColor
    {
        public System.Drawing.Color ForeColor { get; set; }
        public System.Drawing.Color BackColor { get; set; }
    }
}
