using System.ComponentModel;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using BINParser;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
	partial class BasicUC
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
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
            this.RightPanel = new DevExpress.XtraEditors.PanelControl();
            this.AddButton = new DevExpress.XtraEditors.SimpleButton();
            this.RemoveButton = new DevExpress.XtraEditors.SimpleButton();
            this.BottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.OperatorLookUp = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.RightPanel)).BeginInit();
            this.RightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanel)).BeginInit();
            this.BottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OperatorLookUp.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.RightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.RightPanel.Controls.Add(this.AddButton);
            this.RightPanel.Controls.Add(this.RemoveButton);
            this.RightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightPanel.Location = new System.Drawing.Point(189, 0);
            this.RightPanel.Name = "panelControl2";
            this.RightPanel.Size = new System.Drawing.Size(54, 106);
            this.RightPanel.TabIndex = 7;
            // 
            // btnDown
            // 
            this.AddButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.AddButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.AddButton.Appearance.Options.UseFont = true;
            this.AddButton.Location = new System.Drawing.Point(29, 43);
            this.AddButton.Name = "btnDown";
            this.AddButton.Size = new System.Drawing.Size(20, 20);
            this.AddButton.TabIndex = 1;
            this.AddButton.Text = ".";
            // 
            // btnUp
            // 
            this.RemoveButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.RemoveButton.Location = new System.Drawing.Point(5, 43);
            this.RemoveButton.Name = "btnUp";
            this.RemoveButton.Size = new System.Drawing.Size(20, 20);
            this.RemoveButton.TabIndex = 0;
            this.RemoveButton.Text = "^";
            this.BottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // panelControl1
            // 
            this.BottomPanel.Controls.Add(this.OperatorLookUp);
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 106);
            this.BottomPanel.Name = "panelControl1";
            this.BottomPanel.Size = new System.Drawing.Size(243, 21);
            this.BottomPanel.TabIndex = 6;
            // 
            // lookUpLink
            // 
            this.OperatorLookUp.Location = new System.Drawing.Point(0, 0);
            this.OperatorLookUp.Name = "lookUpLink";
            this.OperatorLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.OperatorLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 60749), StringResolver.Decode("", 60749))});
            this.OperatorLookUp.Properties.DisplayMember = StringResolver.Decode("", 60749);
            this.OperatorLookUp.Properties.DropDownRows = 3;
            this.OperatorLookUp.Properties.NullText = "";
            this.OperatorLookUp.Properties.ShowFooter = false;
            this.OperatorLookUp.Properties.ShowHeader = false;
            this.OperatorLookUp.Properties.ShowLines = false;
            this.OperatorLookUp.Properties.ValueMember = StringResolver.Decode("", 57773);
            this.OperatorLookUp.Size = new System.Drawing.Size(113, 20);
            this.OperatorLookUp.TabIndex = 5;
            // 
            // BasicUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RightPanel);
            this.Controls.Add(this.BottomPanel);
            this.Name = "BasicUC";
            this.Size = new System.Drawing.Size(243, 127);
            this.Load += new System.EventHandler(this.BasicUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RightPanel)).EndInit();
            this.RightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BottomPanel)).EndInit();
            this.BottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OperatorLookUp.Properties)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		internal SimpleButton RemoveButton;
		internal SimpleButton AddButton;
		internal DevExpress.XtraEditors.PanelControl BottomPanel;
		internal DevExpress.XtraEditors.PanelControl RightPanel;
		internal DevExpress.XtraEditors.LookUpEdit OperatorLookUp;
	}
}
