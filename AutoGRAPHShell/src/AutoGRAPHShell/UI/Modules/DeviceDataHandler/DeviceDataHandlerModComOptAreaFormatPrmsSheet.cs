/*
 * A settings sheet for area image files, with a checkbox that turns file creation on and a
 * drop-down that picks BMP, PNG or JPG. GetControlSettings copies createAreaMaps and
 * areaImageFileFormat from a ModComSettings object into the two controls, and SetControlSettings
 * copies them back. Ticking the checkbox enables the format drop-down and its label.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using System.ComponentModel;
using System.Drawing;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	/// <summary>
	/// Control used to set the options for creating area image files.
	/// </summary>
	public class DeviceDataHandlerModComOptAreaFormatPrmsSheet : AGInterfaces.UI.ModuleControl
	{
		#region Class Variables

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl lblHideImg;
		private DevExpress.XtraEditors.LookUpEdit lkpAreaImageFileFormat;
		private DevExpress.XtraEditors.CheckEdit chkCreateImageFile;

		/// <summary>
		/// Each item pairs an ImageFileFormat value with display text. The lookup uses Value as its
		/// ValueMember and Title as its DisplayMember, so its EditValue holds the enum value
		/// itself.
		/// </summary>
		[AGInterfaces.Translatable]
		public LookUpEditItem[] areaImageFileFormatLookUpEditItems = {
			new LookUpEditItem(ImageFileFormat.BMP, AutoGRAPHShell.Langstr.Get(508)),
			new LookUpEditItem(ImageFileFormat.PNG, AutoGRAPHShell.Langstr.Get(509)),
			new LookUpEditItem(ImageFileFormat.JPG, AutoGRAPHShell.Langstr.Get(510))
										};

		#endregion
		#region Constructor

		/// <summary>
		/// Constructor for Modules DevComOptAreaFormatPrms Sheet.
		/// </summary>
		public DeviceDataHandlerModComOptAreaFormatPrmsSheet()
		{
			InitializeComponent();

			// Configure controls.
			lkpAreaImageFileFormat.Properties.DataSource = areaImageFileFormatLookUpEditItems;
			// With three items, the drop-down shows three rows, so every format is visible without
			// scrolling.
			lkpAreaImageFileFormat.Properties.DropDownRows = areaImageFileFormatLookUpEditItems.Length;
		}

		#endregion
		#region Event Handlers

		void chkCreateImageFile_CheckedChanged(object sender, EventArgs e)
		{
			// Both controls start disabled in InitializeComponent, so they stay disabled until the
			// checkbox is first checked.
			lblHideImg.Enabled = lkpAreaImageFileFormat.Enabled = chkCreateImageFile.Checked;
		}

		void DeviceDataHandlerModComOptAreaFormatPrmsSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// Get access to the Modules settings.
			ModComSettings modComSettings = e.SettingsObject as ModComSettings;
    
			// A settings object of any other type leaves the controls unchanged.
			if(modComSettings == null)
				return;
    
			chkCreateImageFile.Checked = modComSettings.createAreaMaps;
			lkpAreaImageFileFormat.EditValue = modComSettings.areaImageFileFormat;
		}

		void DeviceDataHandlerModComOptAreaFormatPrmsSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// Get access to the Modules settings.
			ModComSettings modComSettings = e.SettingsObject as ModComSettings;

			// If the settings object is not a ModComSettings, nothing is written back to it.
			if(modComSettings == null)
				return;
    
			modComSettings.createAreaMaps = chkCreateImageFile.Checked;
			modComSettings.areaImageFileFormat = (ImageFileFormat) lkpAreaImageFileFormat.EditValue;
		}

		#endregion
		#region [DT]--- Control Code --------------------------------------------

		protected override void Dispose(bool disposing)
		{
			if( disposing ) {
				if ( components!=null )
					components.Dispose();
			}
			// The base class is disposed after the designer container has released its components.
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblHideImg = new DevExpress.XtraEditors.LabelControl();
			this.lkpAreaImageFileFormat = new DevExpress.XtraEditors.LookUpEdit();
			this.chkCreateImageFile = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpAreaImageFileFormat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCreateImageFile.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblHideImg
			// 
			this.lblHideImg.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblHideImg.Enabled = false;
			this.lblHideImg.Location = new System.Drawing.Point(0, 22);
			this.lblHideImg.Margin = new System.Windows.Forms.Padding(0);
			this.lblHideImg.Name = "lblHideImg";
			this.lblHideImg.Size = new System.Drawing.Size(130, 20);
			this.lblHideImg.TabIndex = 3;
			this.lblHideImg.Text = "Data Format";
			// 
			// lkpAreaImageFileFormat
			// 
			this.lkpAreaImageFileFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lkpAreaImageFileFormat.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "areaImageFileFormat", true));
			this.lkpAreaImageFileFormat.Enabled = false;
			this.lkpAreaImageFileFormat.Location = new System.Drawing.Point(136, 23);
			this.lkpAreaImageFileFormat.Margin = new System.Windows.Forms.Padding(0);
			this.lkpAreaImageFileFormat.Name = "lkpAreaImageFileFormat";
			this.lkpAreaImageFileFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lkpAreaImageFileFormat.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Title", "Title")});
			this.lkpAreaImageFileFormat.Properties.DisplayMember = "Title";
			this.lkpAreaImageFileFormat.Properties.NullText = "";
			this.lkpAreaImageFileFormat.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.lkpAreaImageFileFormat.Properties.ShowFooter = false;
			this.lkpAreaImageFileFormat.Properties.ShowHeader = false;
			this.lkpAreaImageFileFormat.Properties.ValueMember = "Value";
			this.lkpAreaImageFileFormat.Size = new System.Drawing.Size(221, 20);
			this.lkpAreaImageFileFormat.TabIndex = 4;
			// 
			// chkCreateImageFile
			// 
			this.chkCreateImageFile.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "createAreaMaps", true));
			this.chkCreateImageFile.Location = new System.Drawing.Point(0, 0);
			this.chkCreateImageFile.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.chkCreateImageFile.Name = "chkCreateImageFile";
			this.chkCreateImageFile.Properties.Caption = "Create image files of test run for each village during a study.";
			this.chkCreateImageFile.Size = new System.Drawing.Size(360, 19);
			this.chkCreateImageFile.TabIndex = 2;
			this.chkCreateImageFile.CheckedChanged += new System.EventHandler(this.chkCreateImageFile_CheckedChanged);
			// 
			// DeviceDataHandlerModComOptAreaFormatPrmsSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.lkpAreaImageFileFormat);
			this.Controls.Add(this.lblHideImg);
			this.Controls.Add(this.chkCreateImageFile);
			this.Name = "DeviceDataHandlerModComOptAreaFormatPrmsSheet";
			this.SettingsGroupIndex = 5;
			this.Size = new System.Drawing.Size(360, 55);
			this.Text = "Area Maps";
			this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataHandlerModComOptAreaFormatPrmsSheet_SetControlSettings);
			this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataHandlerModComOptAreaFormatPrmsSheet_GetControlSettings);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpAreaImageFileFormat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCreateImageFile.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion



	}
}
