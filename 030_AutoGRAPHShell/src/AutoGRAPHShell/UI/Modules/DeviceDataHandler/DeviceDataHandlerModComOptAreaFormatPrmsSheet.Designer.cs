using System.ComponentModel;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
   /// <summary>
   /// <see cref="AGInterfaces.UI.ModuleControl"/> to set DeviceDataHandler Modules Communication options Area Format parameters.
   /// </summary>
   public class DeviceDataHandlerModComOptAreaFormatPrmsSheet : AGInterfaces.UI.ModuleControl
   {
      private IContainer components;
      private LabelControl lblAreaImgFileFormat;
      private LookUpEdit slAreaImgFileFormat;
      private CheckEdit chkCreateAreaMaps;

      [AGInterfaces.Translatable] public AGInterfaces.LookUpEditItem[] areaImageFileFormatLookUpEditItems = new AGInterfaces.LookUpEditItem[] {
         new AGInterfaces.LookUpEditItem(ImageFileFormat.Bmp, $"*.{ImageFileFormat.Bmp} - BMP Map Image"),
         new AGInterfaces.LookUpEditItem(ImageFileFormat.Jpg, $"*.{ImageFileFormat.Jpg} - JPG Map Image"),
         new AGInterfaces.LookUpEditItem(ImageFileFormat.Png, $"*.{ImageFileFormat.Png} - PNG Map Image")
         };

      ///<summary>
      /// Instantiates an object of the <see cref="DeviceDataHandlerModComOptAreaFormatPrmsSheet"/> class.
      ///</summary>
      public DeviceDataHandlerModComOptAreaFormatPrmsSheet()
      {
         InitializeComponent();

         this.slAreaImgFileFormat.Properties.DataSource = areaImageFileFormatLookUpEditItems;
         this.slAreaImgFileFormat.Properties.DropDownRows = areaImageFileFormatLookUpEditItems.Length;
      }

      /// <summary>
      /// Cleans up any resources being used.
      /// </summary>
      /// <param name="disposing"><para><see langword="true" />: disposes both managed and unmanaged resources</para>
      /// <para><see langword="false" />: disposes only unmanaged resources</para></param>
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
         this.lblAreaImgFileFormat = new DevExpress.XtraEditors.LabelControl();
         this.slAreaImgFileFormat = new DevExpress.XtraEditors.LookUpEdit();
         this.chkCreateAreaMaps = new DevExpress.XtraEditors.CheckEdit();
         ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.slAreaImgFileFormat.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.chkCreateAreaMaps.Properties)).BeginInit();
         this.SuspendLayout();

         // lblAreaImgFileFormat
         this.lblAreaImgFileFormat.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
         this.lblAreaImgFileFormat.Enabled = false;
         this.lblAreaImgFileFormat.Location = new System.Drawing.Point(0, 22);
         this.lblAreaImgFileFormat.Margin = new System.Windows.Forms.Padding(0);
         this.lblAreaImgFileFormat.Name = "lblAreaImgFileFormat";
         this.lblAreaImgFileFormat.Size = new System.Drawing.Size(130, 20);
         this.lblAreaImgFileFormat.TabIndex = 3;
         this.lblAreaImgFileFormat.Text = "Area image format";

         // slAreaImgFileFormat
         this.slAreaImgFileFormat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
         this.slAreaImgFileFormat.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "areaImageFileFormat", true));
         this.slAreaImgFileFormat.Enabled = false;
         this.slAreaImgFileFormat.Location = new System.Drawing.Point(136, 23);
         this.slAreaImgFileFormat.Margin = new System.Windows.Forms.Padding(0);
         this.slAreaImgFileFormat.Name = "slAreaImgFileFormat";
         this.slAreaImgFileFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
         this.slAreaImgFileFormat.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Value") });
         this.slAreaImgFileFormat.Properties.DisplayMember = "Name";
         this.slAreaImgFileFormat.Properties.NullText = "";
         this.slAreaImgFileFormat.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
         this.slAreaImgFileFormat.Properties.ShowFooter = false;
         this.slAreaImgFileFormat.Properties.ShowHeader = false;
         this.slAreaImgFileFormat.Properties.ValueMember = "Value";
         this.slAreaImgFileFormat.Size = new System.Drawing.Size(221, 20);
         this.slAreaImgFileFormat.TabIndex = 4;

         // chkCreateAreaMaps
         this.chkCreateAreaMaps.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "createAreaMaps", true));
         this.chkCreateAreaMaps.Location = new System.Drawing.Point(0, 0);
         this.chkCreateAreaMaps.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
         this.chkCreateAreaMaps.Name = "chkCreateAreaMaps";
         this.chkCreateAreaMaps.Properties.Caption = "Create instrument area image maps";
         this.chkCreateAreaMaps.Size = new System.Drawing.Size(360, 19);
         this.chkCreateAreaMaps.TabIndex = 2;
         this.chkCreateAreaMaps.CheckedChanged += new System.EventHandler(this.chkCreateAreaMaps_CheckedChanged);

         // DeviceDataHandlerModComOptAreaFormatPrmsSheet
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.Controls.Add(this.slAreaImgFileFormat);
         this.Controls.Add(this.lblAreaImgFileFormat);
         this.Controls.Add(this.chkCreateAreaMaps);
         this.Name = "DeviceDataHandlerModComOptAreaFormatPrmsSheet";
         this.Size = new System.Drawing.Size(360, 55);
         this.SettingsGroupIndex = 5;
         this.Text = "Area Data Format";
         this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataHandlerModComOptAreaFormatPrmsSheet_SetControlSettings);
         this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataHandlerModComOptAreaFormatPrmsSheet_GetControlSettings);
         ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.slAreaImgFileFormat.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.chkCreateAreaMaps.Properties)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion

      private void chkCreateAreaMaps_CheckedChanged(object sender, System.EventArgs e)
      {
         lblAreaImgFileFormat.Enabled = slAreaImgFileFormat.Enabled = chkCreateAreaMaps.Checked;
      }

      private void DeviceDataHandlerModComOptAreaFormatPrmsSheet_GetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
      {
         if (!(e.SettingsObject is ModComSettings moduleSettings))
            return;

         this.chkCreateAreaMaps.Checked   = moduleSettings.createAreaMaps;
         this.slAreaImgFileFormat.EditValue = moduleSettings.areaImageFileFormat;
      }

      private void DeviceDataHandlerModComOptAreaFormatPrmsSheet_SetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
      {
         if (!(e.SettingsObject is ModComSettings moduleSettings))
            return;

         moduleSettings.createAreaMaps      = this.chkCreateAreaMaps.Checked;
         moduleSettings.areaImageFileFormat = (ImageFileFormat)this.slAreaImgFileFormat.EditValue;
      }   
   }
}
