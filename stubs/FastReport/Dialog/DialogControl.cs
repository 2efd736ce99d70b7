// Stand-in for FastReport (reporting engine): a report dialog object that wraps a WinForms control; the *Event properties name the
// report script's methods for the control's events.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FastReport.Dialog
{
    public class DialogControl : Base
    {
        public Control Control { get; set; }

        public string Text { get => Control?.Text; set { if (Control != null) Control.Text = value; } }
        public Point Location { get => Control?.Location ?? Point.Empty; set { if (Control != null) Control.Location = value; } }
        public Size Size { get => Control?.Size ?? Size.Empty; set { if (Control != null) Control.Size = value; } }

        public event EventHandler Click
        {
            add => Control.Click += value;
            remove => Control.Click -= value;
        }

        public string ClickEvent { get; set; } = string.Empty;
        public string DoubleClickEvent { get; set; } = string.Empty;
        public string EnterEvent { get; set; } = string.Empty;
        public string KeyDownEvent { get; set; } = string.Empty;
        public string KeyPressEvent { get; set; } = string.Empty;
        public string KeyUpEvent { get; set; } = string.Empty;
        public string LeaveEvent { get; set; } = string.Empty;
        public string MouseDownEvent { get; set; } = string.Empty;
        public string MouseEnterEvent { get; set; } = string.Empty;
        public string MouseLeaveEvent { get; set; } = string.Empty;
        public string MouseMoveEvent { get; set; } = string.Empty;
        public string MouseUpEvent { get; set; } = string.Empty;
        public string PaintEvent { get; set; } = string.Empty;
        public string ResizeEvent { get; set; } = string.Empty;
        public string TextChangedEvent { get; set; } = string.Empty;

        public virtual void InitializeControl()
        {
        }

        public override void Serialize(Utils.FRWriter writer)
        {
            base.Serialize(writer);
            if (Control != null)
                writer.WriteStr("Text", Control.Text);
        }

        public override void Deserialize(Utils.FRReader reader)
        {
            base.Deserialize(reader);
            if (Control != null && reader.HasProperty("Text"))
                Control.Text = reader.ReadStr("Text");
        }
    }
}
