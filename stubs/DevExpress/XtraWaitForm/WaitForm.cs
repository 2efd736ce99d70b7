// Stand-in for DevExpress.XtraWaitForm.WaitForm (a plain replacement over Windows Forms): a small borderless
// window a SplashScreenManager shows while the program works; its caption and description are set through it.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : Form
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public string Caption { get; private set; }
        public string Description { get; private set; }

        public virtual void SetCaption(string caption) => Caption = caption;

        public virtual void SetDescription(string description) => Description = description;

        /// <summary>A command a caller sends to the shown form; the base form knows none.</summary>
        public virtual void ProcessCommand(Enum cmd, object arg)
        {
        }
    }
}
