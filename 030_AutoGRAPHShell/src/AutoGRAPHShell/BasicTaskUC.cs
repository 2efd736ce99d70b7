/*
 * A base user control for a task editor, with a right panel holding two small buttons and a bottom
 * panel holding an operator lookup. Setting TypeOfOperator fills the lookup with that type's
 * operators and selects the first. Both buttons carry the same per-instance Guid in Tag, so a
 * shared handler can tell which control fired. Derived controls override the empty virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell
{
	namespace UI.Modules.DeviceDataHandler.TasksDevice
	{
		public class BasicTaskUC : UserControl
		{
			public AGInterfaces.Localization.CommonFields LocalizedFields {
				get { return GlobalSettings.CommonFields; }
			}
			public BasicTaskContainer ParentUC;
			public AGInterfaces.UI.IAutoGRAPHShell baseShellProvider;
			public Guid CurrGuid;
			private OperatorsList operatorsList;
			
			public AGInterfaces.ParamGroupType UCType;
			
			private OperatorType operatorType;
			
			internal List<OperatorItem> operatorItems;
			
			public OperatorType TypeOfOperator {
				get { return operatorType; }
				set {
					// The setter can run before Load, so the list is created here on demand; Load
					// later replaces it with a new instance.
					if (operatorsList == null) {
						operatorsList = new OperatorsList(GlobalSettings.CommonFields);
					}
					
					operatorType = value;
					operatorItems = operatorsList.GetOperatorsListByType(TypeOfOperator);
					
					if (operatorItems != null) {
						operatorLookUp.Properties.DataSource = operatorItems;
						
						// An empty list still becomes the DataSource but leaves EditValue as it
						// was.
						if (operatorItems.Count > 0) {
							operatorLookUp.EditValue = operatorItems.First().Value;
						}
					}
				}
			}
			
			public Guid partGuid;
			
			private System.ComponentModel.IContainer components;
			internal SimpleButton firstButton;
			internal SimpleButton secondButton;
			internal PanelControl bottomPanel;
			internal PanelControl rightPanel;
			internal DevExpress.XtraEditors.LookUpEdit operatorLookUp;
			
			public BasicTaskUC()
			{
				InitializeComponent();
				
				partGuid = Guid.NewGuid();
				secondButton.Tag = partGuid;
				firstButton.Tag = partGuid;
			}
			
			public BasicTaskUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid)
			{
				InitializeComponent();
				
				baseShellProvider = _baseShellProvider;
				CurrGuid = _CurrGuid;
				partGuid = Guid.NewGuid();
				secondButton.Tag = partGuid;
				firstButton.Tag = partGuid;
			}
			
			private void BasicTaskUC_Load(object sender, EventArgs e) {
				if (this.DesignMode) {
					return;
				}
				operatorsList = new OperatorsList(GlobalSettings.CommonFields);
			}
			
			public void SetBottomPanelVisibility(bool _Visible)
			{
				// Resizing only on a real change keeps repeated calls from shrinking or growing
				// the control twice; for example, hiding the 21-pixel panel at height 127 gives
				// 106.
				if (bottomPanel.Visible != _Visible) {
					
					bottomPanel.Visible = _Visible;
					this.Height += (_Visible ? bottomPanel.Height : -bottomPanel.Height);
					
				}
			}
			
			public void SetRightPanelVisibility(bool _Visible)
			{
				rightPanel.Visible = _Visible;
			}
			
			public virtual void FillBaseParams()
			{
				
			}
			
			/// <summary>
			/// The base version returns default settings, and RestoreSettings ignores its input.
			/// </summary>
			public virtual TaskContainerSettings GetSettings()
			{
				return new TaskContainerSettings();
			}
			
			public virtual void RestoreSettings(TaskContainerSettings settings)
			{
				
			}
			
			public virtual void SetColor(System.Drawing.Color color)
			{
				
			}
			
			protected override void Dispose(bool disposing)
			{
				if (disposing && components != null) {
					components.Dispose();
				}
				base.Dispose(disposing);
			}
			
			/// <summary>
			/// Also wires BasicTaskUC_Load, which skips list creation in the designer.
			/// </summary>
			private void InitializeComponent()
			{
				this.rightPanel = new PanelControl();
				secondButton = new SimpleButton();
				firstButton = new SimpleButton();
				bottomPanel = new PanelControl();
				operatorLookUp = new DevExpress.XtraEditors.LookUpEdit();
				((System.ComponentModel.ISupportInitialize)(rightPanel)).BeginInit();
				this.rightPanel.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(bottomPanel)).BeginInit();
				this.bottomPanel.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(operatorLookUp.Properties)).BeginInit();
				this.SuspendLayout();
				//
				//rightPanel
				//
				this.rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
				this.rightPanel.Controls.Add(this.secondButton);
				this.rightPanel.Controls.Add(this.firstButton);
				this.rightPanel.Dock = System.Windows.Forms.DockStyle.Right;
				this.rightPanel.Location = new System.Drawing.Point(189, 0);
				this.rightPanel.Name = "qel";
				this.rightPanel.Size = new System.Drawing.Size(54, 106);
				this.rightPanel.TabIndex = 7;
				//
				//secondButton
				//
				this.secondButton.Anchor = AnchorStyles.None;
				this.secondButton.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold);
				this.secondButton.Appearance.Options.UseFont = true;
				this.secondButton.Location = new System.Drawing.Point(29, 43);
				this.secondButton.Name = "qej";
				this.secondButton.Size = new System.Drawing.Size(20, 20);
				this.secondButton.TabIndex = 1;
				this.secondButton.Text = "";
				//
				//bottomPanel
				//
				this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
				this.bottomPanel.Controls.Add(operatorLookUp);
				this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
				this.bottomPanel.Location = new System.Drawing.Point(0, 106);
				bottomPanel.Name = "qek";
				bottomPanel.Size = new System.Drawing.Size(243, 21);
				bottomPanel.TabIndex = 6;
				//
				//firstButton
				//
				this.firstButton.Anchor = AnchorStyles.None;
				this.firstButton.Location = new System.Drawing.Point(5, 43);
				this.firstButton.Name = "qei";
				this.firstButton.Size = new System.Drawing.Size(20, 20);
				this.firstButton.TabIndex = 0;
				this.firstButton.Text = "";
				//
				//operatorLookUp
				//
				operatorLookUp.Location = new System.Drawing.Point(0, 0);
				operatorLookUp.Name = "qem";
				operatorLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
				operatorLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Key", "Key")});
				operatorLookUp.Properties.DisplayMember = "Key";
				operatorLookUp.Properties.DropDownRows = 3;
				operatorLookUp.Properties.NullText = "";
				operatorLookUp.Properties.ShowFooter = false;
				operatorLookUp.Properties.ShowHeader = false;
				operatorLookUp.Properties.ShowLines = false;
				operatorLookUp.Properties.ValueMember = "Value";
				operatorLookUp.Size = new System.Drawing.Size(113, 20);
				operatorLookUp.TabIndex = 5;
				//
				//BasicTaskUC
				//
				this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Controls.Add(this.rightPanel);
				this.Controls.Add(this.bottomPanel);
				this.Name = "BasicTaskUC";
				this.Size = new System.Drawing.Size(243, 127);
				this.Load += new System.EventHandler(this.BasicTaskUC_Load);
				((System.ComponentModel.ISupportInitialize)(rightPanel)).EndInit();
				this.rightPanel.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(bottomPanel)).EndInit();
				this.bottomPanel.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.operatorLookUp.Properties)).EndInit();
				this.ResumeLayout(false);
			}
		}
	}
}
