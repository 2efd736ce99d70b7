/*
 * Base form for import dialogs. It holds a target tree node and a worker-running flag, and
 * SetProgress is a virtual method that does nothing here. pbLoading searches only the form's
 * direct child controls and returns null when none is a ProgressBarControl.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI
{
	using System.ComponentModel;
	using System.Drawing;

	public class CustomImportForm : DevExpress.XtraEditors.XtraForm
	{
		protected DevExpress.XtraTreeList.Nodes.TreeListNode ParentNode;
		protected bool ThreadWorking;
		private System.ComponentModel.IContainer components;
		public CustomImportForm()
		{
			this.InitializeComponent();
		}
		/// <summary>The progress bar the form shows the import's progress on.</summary>
		internal DevExpress.XtraEditors.ProgressBarControl pbLoading => System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OfType<DevExpress.XtraEditors.ProgressBarControl>(base.Controls));
		/// <summary>
		/// Lets code outside the class hierarchy set the protected ThreadWorking flag.
		/// </summary>
		internal void SetThreadWorking(bool value)
		{
			this.ThreadWorking = value;
		}
		/// <summary>
		/// Empty on this class, so progress reports have no effect unless an override handles them.
		/// </summary>
		internal virtual void SetProgress(int percent)
		{
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Adds no controls, so pbLoading returns null until a ProgressBarControl is placed
		/// directly on the form.
		/// </summary>
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(284, 262);
			base.Name = global::StringDecoder.DecodeString("", 62804);
			base.ResumeLayout(false);
		}
	}
}
