namespace RennoNo.UI.Module.Form
{
    partial class SetupFormBase
    {
        /// <summary>
        /// Hooks the form's own handlers: the window layout is restored when it shows or hides, saved when it closes,
        /// and the form takes the focus when loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "SetupFormBase";
            this.Load += new System.EventHandler(this.SetupForm_Load);
            this.VisibleChanged += new System.EventHandler(this.SetupForm_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
