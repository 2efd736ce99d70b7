using System.ComponentModel;

using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.DataViewer {
	partial class SplitIntoForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private CheckEdit checkUsePeriod;
		private TextEdit teFileName1;
		private CheckEdit checkUseAlternating;
		private TextEdit teFileName2;
		private GroupControl panelControl1;
		private SimpleButton btnCancel;
		private SimpleButton btnOk;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			checkUsePeriod = new DevExpress.XtraEditors.CheckEdit();
			teFileName1 = new DevExpress.XtraEditors.TextEdit();
			checkUseAlternating = new DevExpress.XtraEditors.CheckEdit();
			teFileName2 = new DevExpress.XtraEditors.TextEdit();
			panelControl1 = new DevExpress.XtraEditors.GroupControl();
			btnCancel = new DevExpress.XtraEditors.SimpleButton();
			btnOk = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)checkUsePeriod.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)teFileName1.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)checkUseAlternating.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)teFileName2.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
			panelControl1.SuspendLayout();
			SuspendLayout();
			// 
			// checkUsePeriod
			// 
			checkUsePeriod.Dock = System.Windows.Forms.DockStyle.Top;
			checkUsePeriod.Location = new System.Drawing.Point(0, 0);
			checkUsePeriod.Name = "checkUsePeriod";
			checkUsePeriod.Properties.Caption = "Разделить на файлы по интервалу времени";
			checkUsePeriod.Size = new System.Drawing.Size(284, 19);
			checkUsePeriod.TabIndex = 0;
			checkUsePeriod.CheckedChanged += checkUsePeriod_CheckedChanged;
			// 
			// teFileName1
			// 
			teFileName1.Dock = System.Windows.Forms.DockStyle.Top;
			teFileName1.Enabled = false;
			teFileName1.Location = new System.Drawing.Point(0, 19);
			teFileName1.Name = "teFileName1";
			teFileName1.ShowToolTips = false;
			teFileName1.Size = new System.Drawing.Size(284, 20);
			teFileName1.TabIndex = 1;
			// 
			// checkUseAlternating
			// 
			checkUseAlternating.Dock = System.Windows.Forms.DockStyle.Top;
			checkUseAlternating.Location = new System.Drawing.Point(0, 39);
			checkUseAlternating.Name = "checkUseAlternating";
			checkUseAlternating.Properties.Caption = "Разделить на строке с меньшим номером и строке с большим номером";
			checkUseAlternating.Size = new System.Drawing.Size(284, 19);
			checkUseAlternating.TabIndex = 2;
			checkUseAlternating.CheckedChanged += checkUseAlternating_CheckedChanged;
			// 
			// teFileName2
			// 
			teFileName2.Dock = System.Windows.Forms.DockStyle.Top;
			teFileName2.Enabled = false;
			teFileName2.Location = new System.Drawing.Point(0, 58);
			teFileName2.Name = "teFileName2";
			teFileName2.Size = new System.Drawing.Size(284, 20);
			teFileName2.TabIndex = 3;
			// 
			// panelControl1
			// 
			panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			panelControl1.Controls.Add(btnCancel);
			panelControl1.Controls.Add(btnOk);
			panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			panelControl1.Location = new System.Drawing.Point(0, 78);
			panelControl1.Name = "panelControl1";
			panelControl1.ShowCaption = false;
			panelControl1.Size = new System.Drawing.Size(284, 37);
			panelControl1.TabIndex = 4;
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(204, 7);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 1;
			btnCancel.Text = "Отмена";
			// 
			// btnOk
			// 
			btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOk.Location = new System.Drawing.Point(123, 7);
			btnOk.Name = "btnOk";
			btnOk.Size = new System.Drawing.Size(75, 23);
			btnOk.TabIndex = 0;
			btnOk.Text = "Ок";
			// 
			// SplitIntoForm
			// 
			AcceptButton = btnOk;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(284, 115);
			Controls.Add(panelControl1);
			Controls.Add(teFileName2);
			Controls.Add(checkUseAlternating);
			Controls.Add(teFileName1);
			Controls.Add(checkUsePeriod);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SplitIntoForm";
			ShowIcon = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Параметры разделения файлов";
			FormClosing += SplitIntoForm_FormClosing;
			((System.ComponentModel.ISupportInitialize)checkUsePeriod.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)teFileName1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)checkUseAlternating.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)teFileName2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
			panelControl1.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
	}
}
