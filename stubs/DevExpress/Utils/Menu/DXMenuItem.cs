// Stand-in for DevExpress.Utils.Menu.DXMenuItem: one entry of a context menu.
using System;
using System.Drawing;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        private readonly EventHandler click;

        public DXMenuItem() { }

        public DXMenuItem(string caption)
        {
            Caption = caption;
        }

        public DXMenuItem(string caption, EventHandler click) : this(caption)
        {
            this.click = click;
        }

        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool BeginGroup { get; set; }
        public Image Image { get; set; }

        public event EventHandler Click;

        /// <summary>Runs the click handler with this item as sender.</summary>
        public void GenerateClickEvent()
        {
            click?.Invoke(this, EventArgs.Empty);
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
