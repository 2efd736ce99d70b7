using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using AGInterfaces.UI;

namespace VeldaRel.UI
{
	partial class ChatModIndOptSheet
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.labelControl1 = new LabelControl();
            this.checkIntervalAutoCompleteComboBox = new LookUpEdit();
            this.labelControl2 = new LabelControl();
            this.checkPeriodAutoCompleteComboBox = new LookUpEdit();
            this.showPanelCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIntervalAutoCompleteComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPeriodAutoCompleteComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPanelCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(189, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Check for new messages from MOST:";
            // 
            // checkIntervalAutoCompleteComboBox
            // 
            this.checkIntervalAutoCompleteComboBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkIntervalAutoCompleteComboBox.DataBindings.Add(
            new System.Windows.Forms.Binding("EditValue", this.bs, "CheckInterval", true));
            this.checkIntervalAutoCompleteComboBox.Location = new System.Drawing.Point(3, 22);
            this.checkIntervalAutoCompleteComboBox.Name = "checkIntervalAutoCompleteComboBox";
            this.checkIntervalAutoCompleteComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkIntervalAutoCompleteComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display")});
            this.checkIntervalAutoCompleteComboBox.Properties.DisplayMember = "Display";
            this.checkIntervalAutoCompleteComboBox.Properties.NullText = "";
            this.checkIntervalAutoCompleteComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.checkIntervalAutoCompleteComboBox.Properties.ShowFooter = false;
            this.checkIntervalAutoCompleteComboBox.Properties.ShowHeader = false;
            this.checkIntervalAutoCompleteComboBox.Properties.ValueMember = "Value";
            this.checkIntervalAutoCompleteComboBox.Size = new System.Drawing.Size(107, 20);
            this.checkIntervalAutoCompleteComboBox.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(3, 48);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(74, 13);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Maintain history:";
            // 
            // checkPeriodAutoCompleteComboBox
            // 
            this.checkPeriodAutoCompleteComboBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.checkPeriodAutoCompleteComboBox.DataBindings.Add(
            new System.Windows.Forms.Binding("EditValue", this.bs, "CheckPeriod", true));
            this.checkPeriodAutoCompleteComboBox.Location = new System.Drawing.Point(3, 67);
            this.checkPeriodAutoCompleteComboBox.Name = "checkPeriodAutoCompleteComboBox";
            this.checkPeriodAutoCompleteComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkPeriodAutoCompleteComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display")});
            this.checkPeriodAutoCompleteComboBox.Properties.DisplayMember = "Display";
            this.checkPeriodAutoCompleteComboBox.Properties.NullText = "";
            this.checkPeriodAutoCompleteComboBox.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.checkPeriodAutoCompleteComboBox.Properties.ShowFooter = false;
            this.checkPeriodAutoCompleteComboBox.Properties.ShowHeader = false;
            this.checkPeriodAutoCompleteComboBox.Properties.ValueMember = "Value";
            this.checkPeriodAutoCompleteComboBox.Size = new System.Drawing.Size(107, 20);
            this.checkPeriodAutoCompleteComboBox.TabIndex = 3;
            // 
            // showHidePanelCheckEdit
            // 
            this.showPanelCheckEdit.Location = new System.Drawing.Point(1, 93);
            this.showPanelCheckEdit.Name = "showHidePanelCheckEdit";
            this.showPanelCheckEdit.Properties.Caption = "Show early notification panel";
            this.showPanelCheckEdit.Size = new System.Drawing.Size(130, 19);
            this.showPanelCheckEdit.TabIndex = 4;
            this.showPanelCheckEdit.DataBindings.Add( new System.Windows.Forms.Binding( "EditValue", this.bs, "EnableSound", true ) );
            // 
            // ChatModIndOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.showPanelCheckEdit);
            this.Controls.Add(this.checkPeriodAutoCompleteComboBox);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.checkIntervalAutoCompleteComboBox);
            this.Controls.Add(this.labelControl1);
            this.Name = "ChatModIndOptSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(347, 210);
            this.Text = "Messages";
            this.Load += new EventHandler( this.onFirstVisible );
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkIntervalAutoCompleteComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPeriodAutoCompleteComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showPanelCheckEdit.Properties)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

		}

		#endregion

		private LabelControl labelControl1;
		private LookUpEdit checkIntervalAutoCompleteComboBox;
		private LabelControl labelControl2;
		private LookUpEdit checkPeriodAutoCompleteComboBox;
        private DevExpress.XtraEditors.CheckEdit showPanelCheckEdit;
    }
}
