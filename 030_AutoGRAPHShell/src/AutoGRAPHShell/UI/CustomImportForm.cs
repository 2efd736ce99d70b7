/*
 * Base XtraForm that keeps a tree-list parent node and a worker-busy flag for derived forms to
 * use. It offers an overridable scale-factor hook and disposes its component container together
 * with the form.
 */
using System.Windows.Forms;
using AGInterfaces.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI
{
    public class CustomImportForm : XtraForm
    {
        #region Protected iFields
        protected TreeListNode ParentNode;
        protected bool ThreadWorking;
        #endregion

        #region Private iFields
        private System.ComponentModel.IContainer Container = null; //A list of components to release when releasing the form
        #endregion

        public CustomImportForm() : base()
        {
            InitializeComponent();
        }

        #region Private methods

        /// <summary>
        /// Sets whether the worker thread is busy
        /// </summary>
        internal void SetThreadWorking(bool working)
        {
            // Only stores the flag; derived forms read ThreadWorking to learn whether the worker
            // is busy.
            ThreadWorking = working;
        }

        /// <summary>
        /// Does nothing here; derived forms can override it.
        /// </summary>
        internal virtual void ApplyScaleFactor(int scaleFactor)
        {
        }

        /// <summary>
        /// Consolidate after all the mess
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal (disposing true), not from the
            // finalizer path.
            if (disposing && (Container != null))
            {
                Container.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// XtraForm interface
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "CustomImportForm";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
