// Stand-in for FastReport (reporting engine): a dialog page of a report: a form with the dialog controls put on it.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FastReport.Dialog
{
    public class DialogPage : Base
    {
        public DialogPage()
        {
            Form = new System.Windows.Forms.Form { StartPosition = FormStartPosition.CenterScreen };
        }

        public System.Windows.Forms.Form Form { get; }

        public float Width { get => Form.Width; set => Form.Width = (int)value; }
        public float Height { get => Form.Height; set => Form.Height = (int)value; }
        public string Text { get => Form.Text; set => Form.Text = value; }

        /// <summary>Name of the script method run when the page loads.</summary>
        public string LoadEvent { get; set; } = string.Empty;

        public DialogControlCollection Controls => controls ?? (controls = new DialogControlCollection(this));
        private DialogControlCollection controls;

        public ButtonControl AcceptButton
        {
            get => acceptButton;
            set { acceptButton = value; Form.AcceptButton = (IButtonControl)value?.Control; }
        }
        private ButtonControl acceptButton;

        public ButtonControl CancelButton
        {
            get => cancelButton;
            set { cancelButton = value; Form.CancelButton = (IButtonControl)value?.Control; }
        }
        private ButtonControl cancelButton;

        public DialogResult ShowDialog() => Form.ShowDialog();
    }
}
