// Stand-in for DevExpress.XtraSplashScreen.SplashScreenManager (a plain replacement over Windows Forms): shows a
// wait form of the given type over its parent form and closes it again. The form is shown on the caller's thread
// (no separate splash thread, no fading).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component
    {
        private readonly Form parentForm;
        private readonly Type waitFormType;
        private Form waitForm;

        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            this.parentForm = parentForm;
            this.waitFormType = waitFormType;
        }

        /// <summary>Milliseconds the closing waits (kept; the stand-in closes at once).</summary>
        public int ClosingDelay { get; set; }

        public bool IsSplashFormVisible => waitForm != null && !waitForm.IsDisposed && waitForm.Visible;

        public void ShowWaitForm()
        {
            if (IsSplashFormVisible)
                return;
            waitForm = (Form)Activator.CreateInstance(waitFormType);
            waitForm.StartPosition = FormStartPosition.Manual;
            waitForm.ShowInTaskbar = false;
            waitForm.TopMost = parentForm == null;
            Rectangle area = parentForm != null && parentForm.IsHandleCreated ? parentForm.Bounds : Screen.PrimaryScreen.WorkingArea;
            waitForm.Location = new Point(area.Left + (area.Width - waitForm.Width) / 2, area.Top + (area.Height - waitForm.Height) / 2);
            if (parentForm != null && parentForm.IsHandleCreated)
                waitForm.Show(parentForm);
            else
                waitForm.Show();
            waitForm.Update();
        }

        /// <summary>Shows the caption on the wait form now shown.</summary>
        public void SetWaitFormCaption(string caption)
        {
            (waitForm as DevExpress.XtraWaitForm.WaitForm)?.SetCaption(caption);
            waitForm?.Update();
        }

        /// <summary>Shows the description on the wait form now shown.</summary>
        public void SetWaitFormDescription(string description)
        {
            (waitForm as DevExpress.XtraWaitForm.WaitForm)?.SetDescription(description);
            waitForm?.Update();
        }

        public void CloseWaitForm()
        {
            Form form = waitForm;
            waitForm = null;
            if (form != null && !form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                CloseWaitForm();
            base.Dispose(disposing);
        }
    }
}
