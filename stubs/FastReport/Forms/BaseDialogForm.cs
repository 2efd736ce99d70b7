// Stand-in for FastReport (reporting engine): base of the engine's own dialog forms (OK and Cancel buttons).
using System.Windows.Forms;

namespace FastReport.Forms
{
    public class BaseDialogForm : System.Windows.Forms.Form
    {
        protected Button btnOk;
        protected Button btnCancel;

        public BaseDialogForm()
        {
            btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>Sets the captions in the program's language (the stand-in's are English).</summary>
        public virtual void Localize()
        {
        }
    }
}
