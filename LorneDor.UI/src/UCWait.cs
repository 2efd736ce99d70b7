/*
 * Shows the progress of a background calculation and lets the user cancel it or, after an error,
 * dismiss it. Progress updates the bar and caption, and btnCancel_Click stops the work by setting
 * FlagBreak, aborting a running Report and requesting cancellation from backgroundWorker. After
 * ShowException, the same button hides this control and shows the stored layout control instead.
 * backgroundWorker must be assigned before a cancel outside the error state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LorneDor.UI.Properties;
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using AGInterfaces;
using FastReport;

namespace LorneDor.UI
{
	public partial class UCWait : UserControl
	{
		private IContainer components;

		private LabelControl lblCaption;

		private SimpleButton btnCancel;

		private ProgressBarControl piMain;

		private SimpleButton btnClose;

		private IAutoGRAPHShell myBaseShellProvider;

		private bool _flagThreadException;

		private LayoutControl myLayoutControl;

		private Exception _exeption;

		public BackgroundWorkerWithToken backgroundWorker;

		public bool FlagBreak;

		public Report Report;

		[Translatable]
		public string str_DataCalculation = ResourceStringTable.GetString(20772);

		[Translatable]
		public string str_CancelingCalculation = ResourceStringTable.GetString(20811);

		[Translatable]
		public string str_Close = ResourceStringTable.GetString(20861);

		[Translatable]
		public string str_Error = ResourceStringTable.GetString(20855);

		public UCWait()
		{
			InitializeComponent();
			Report = null;
			piMain.Position = 0;
			lblCaption.Text = "";
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Once ShowException has set this flag, the button acts as a close button and skips
			// cancellation entirely.
			if (_flagThreadException)
			{
				Visible = false;
				myLayoutControl.Visible = true;
				return;
			}
			FlagBreak = true;
			if (Report != null && Report.IsRunning)
			{
				Report.Abort();
			}
			backgroundWorker.CancelAsync();
			lblCaption.Text = str_CancelingCalculation + "...";
			// The bar is reset so it shows no stale progress while cancellation completes.
			piMain.Position = 0;
		}

		public void Progress(int ProgressPosition, string vehicleName, bool IsFRMessage = false)
		{
			// Messages of this kind hide the bar, and Refresh repaints the label at once.
			if (IsFRMessage)
			{
				piMain.Visible = false;
				lblCaption.Text = vehicleName;
				lblCaption.Refresh();
			}
			else
			{
				piMain.Visible = true;
				// Position runs from 0 to the bar's Maximum of 1000, so 500 shows the bar half
				// full.
				piMain.Position = ProgressPosition;
				lblCaption.Text = str_DataCalculation + " - " + vehicleName;
			}
		}

		public void ShowException(IAutoGRAPHShell baseShellProvider, Exception ex, LayoutControl layoutControl)
		{
			myBaseShellProvider = baseShellProvider;
			piMain.Visible = false;
			// This switches btnCancel into close mode.
			_flagThreadException = true;
			myLayoutControl = layoutControl;
			btnCancel.Text = str_Close;
			lblCaption.Text = str_Error;
			btnClose.Visible = true;
			_exeption = ex;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lblCaption = new DevExpress.XtraEditors.LabelControl();
			btnCancel = new DevExpress.XtraEditors.SimpleButton();
			piMain = new DevExpress.XtraEditors.ProgressBarControl();
			btnClose = new DevExpress.XtraEditors.SimpleButton();
			((ISupportInitialize)piMain.Properties).BeginInit();
			SuspendLayout();
			((AppearanceOptions)lblCaption.Appearance.Options).UseTextOptions = true;
			((Control)lblCaption).Anchor = AnchorStyles.Left | AnchorStyles.Right;
			((AppearanceObject)lblCaption.Appearance).TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			((AppearanceObject)lblCaption.Appearance).TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			lblCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			((Control)lblCaption).Location = new System.Drawing.Point(43, 17);
			((Control)lblCaption).Name = "lblCaption";
			((Control)lblCaption).Size = new System.Drawing.Size(250, 50);
			((Control)lblCaption).TabIndex = 6;
			((Control)lblCaption).Text = ResourceStringTable.GetString(20980);
			((Control)btnCancel).Anchor = AnchorStyles.None;
			((Control)btnCancel).Location = new System.Drawing.Point(136, 104);
			((Control)btnCancel).Name = "btnCancel";
			((Control)btnCancel).Size = new System.Drawing.Size(64, 23);
			((Control)btnCancel).TabIndex = 5;
			((Control)btnCancel).Text = "取消";
			((Control)btnCancel).Click += btnCancel_Click;
			((Control)piMain).Anchor = AnchorStyles.None;
			piMain.Properties.Maximum = 1000;
			((Control)piMain).Location = new System.Drawing.Point(43, 77);
			((Control)piMain).Name = "piMain";
			((Control)piMain).Size = new System.Drawing.Size(250, 16);
			((Control)piMain).TabIndex = 7;
			((Control)btnClose).Anchor = AnchorStyles.None;
			((Control)btnClose).Location = new System.Drawing.Point(99, 69);
			((Control)btnClose).Name = "btnClose";
			((Control)btnClose).Size = new System.Drawing.Size(138, 21);
			((Control)btnClose).TabIndex = 8;
			((Control)btnClose).Text = "将数据导出无法计算项";
			((Control)btnClose).Visible = false;
			((Control)btnClose).Click += btnException_Click;
			((ContainerControl)this).AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add((Control)(object)btnClose);
			Controls.Add((Control)(object)piMain);
			Controls.Add((Control)(object)lblCaption);
			Controls.Add((Control)(object)btnCancel);
			Name = "UCWait";
			((Control)this).Size = new System.Drawing.Size(337, 146);
			((ISupportInitialize)piMain.Properties).EndInit();
			((Control)this).ResumeLayout(false);
		}
	}
}
