namespace AutoGRAPHShell.UI.Controls
{
    // LoginFormBase.cs calls InitializeComponent and does not hold it: taken from the other copy (030's LoginFormBase.cs).
    public partial class LoginFormBase
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ClientSize = new System.Drawing.Size(308, 290);
            this.Name = "LoginFormBase";
            this.Shown += new System.EventHandler(this.TabPageFocused);

            this.ResumeLayout(false);
        }
    }
}
