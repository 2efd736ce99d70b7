/*
 * Provides a notes page whose multi-line editor is data-bound to the Notes_G1GNSText field of the
 * module's binding source, with a button that empties it and a hyperlink label. The clear handler
 * asks for confirmation before wiping non-empty text. The hyperlink handler opens the clicked link
 * and marks the label visited.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public class DeviceDataHandlerGrpComOptStagesCaptionSheet : ModuleControl
	{
		private IContainer components;

		/// <summary>
		/// Confirmation prompt shown by the clear handler before it wipes the notes.
		/// </summary>
		[Translatable]
		public string captionAreYouSure = "Are you sure you want to delete all text input?";

		private MemoEdit memoNotes;

		private SimpleButton uinstallRealSyncBtn;

		private HyperlinkLabelControl hyperlinkLabelControl1;

		public DeviceDataHandlerGrpComOptStagesCaptionSheet()
		{
			InitializeComponent();
		}

		private void simpleButton1_Click(object sender, EventArgs e)
		{
			// An empty memo is left as is without a prompt, so the question only appears when
			// there is text to lose.
			if (!String.IsNullOrEmpty(memoNotes.Text))
			{
				// Only a Yes answer clears the text; any other result keeps it.
				if (XtraMessageBox.Show(this, captionAreYouSure, String.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					memoNotes.Text = "";
				}
			}
		}

		private void hyperlinkLabelControl1_HyperlinkClick (object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
		{
			try
			{
				// If opening the link throws, the catch drops the error and the next line is
				// skipped, so LinkVisited stays unchanged.
				System.Diagnostics.Process.Start(e.Link);
				hyperlinkLabelControl1.LinkVisited = true;
			}
			catch
			{}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.memoNotes = new DevExpress.XtraEditors.MemoEdit();
			this.uinstallRealSyncBtn = new DevExpress.XtraEditors.SimpleButton();
			this.hyperlinkLabelControl1 = new DevExpress.XtraEditors.HyperlinkLabelControl();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoNotes.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// memoNotes
			// 
			this.memoNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.memoNotes.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Notes_G1GNSText", true));
			this.memoNotes.EditValue = "";
			this.memoNotes.Location = new System.Drawing.Point(3, 22);
			this.memoNotes.Name = "memoNotes";
			this.memoNotes.Properties.Appearance.Font = new System.Drawing.Font("NotesFont", 8.25F);
			this.memoNotes.Properties.Appearance.Options.UseFont = true;
			this.memoNotes.Properties.WordWrap = false;
			this.memoNotes.Properties.ScrollBars = ScrollBars.Both;
			this.memoNotes.Size = new System.Drawing.Size(447, 274);
			this.memoNotes.TabIndex = 0;
			// 
			// uinstallRealSyncBtn
			// 
			this.uinstallRealSyncBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.uinstallRealSyncBtn.Location = new System.Drawing.Point(3, 302);
			this.uinstallRealSyncBtn.Name = "uinstallRealSyncBtn";
			this.uinstallRealSyncBtn.Size = new System.Drawing.Size(108, 23);
			this.uinstallRealSyncBtn.TabIndex = 1;
			this.uinstallRealSyncBtn.Text = "Clear Notes";
			this.uinstallRealSyncBtn.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// hyperlinkLabelControl1
			// 
			this.hyperlinkLabelControl1.Cursor = Cursors.Hand;
			this.hyperlinkLabelControl1.Location = new System.Drawing.Point(3, 3);
			this.hyperlinkLabelControl1.Name = "hyperlinkLabelControl1";
			this.hyperlinkLabelControl1.Size = new System.Drawing.Size(94, 13);
			this.hyperlinkLabelControl1.TabIndex = 2;
			this.hyperlinkLabelControl1.Text = "<HyperlinkLink>";
			this.hyperlinkLabelControl1.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.hyperlinkLabelControl1_HyperlinkClick);
			// 
			// DeviceDataHandlerGrpComOptStagesCaptionSheet (this)
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.hyperlinkLabelControl1);
			this.Controls.Add(this.uinstallRealSyncBtn);
			this.Controls.Add(this.memoNotes);
			this.Name = "DeviceDataHandlerGrpComOptStagesCaptionSheet";
			this.SettingsGroupIndex = 5;
			this.Size = new System.Drawing.Size(453, 328);
			this.Text = "Notes";
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoNotes.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
