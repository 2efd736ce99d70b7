// Stand-in for FastReport (reporting engine): a report dialog object that wraps a WinForms control.
using System.Windows.Forms;

namespace FastReport.Dialog
{
    public class DialogControl : Base
    {
        public Control Control { get; set; }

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
