// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;

namespace DevExpress.XtraGauges.Core.Model
{
    /// <summary>The tint of a gauge control; elements with UseColorScheme are drawn in it.</summary>
    public class ColorScheme
    {
        private Color color;

        public event EventHandler Changed;

        public Color Color
        {
            get => color;
            set
            {
                color = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
