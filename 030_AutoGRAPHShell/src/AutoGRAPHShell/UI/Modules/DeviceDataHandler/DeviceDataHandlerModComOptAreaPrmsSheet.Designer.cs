namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerModComOptAreaPrmsSheet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.txtFolderForAreas=new DevExpress.XtraEditors.ButtonEdit();
            this.lblInstructions=new DevExpress.XtraEditors.LabelControl();
            this.folderBrowserDialog1=new System.Windows.Forms.FolderBrowserDialog();
            this.lblRelativePath=new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderForAreas.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // txtFolderForAreas
            //
            this.txtFolderForAreas.Anchor=System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
            this.txtFolderForAreas.Location=new System.Drawing.Point(0, 24);
            this.txtFolderForAreas.Margin=new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.txtFolderForAreas.Name="txtFolderForAreas";
            this.txtFolderForAreas.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtFolderForAreas.Size=new System.Drawing.Size(476, 20);
            this.txtFolderForAreas.TabIndex=1;
            this.txtFolderForAreas.ButtonClick+=new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnSelectAreasDirButtonPressed);
            this.txtFolderForAreas.EditValueChanged+=new System.EventHandler(this.txtFolderForAreas_EditValueChanged);
            //
            // lblInstructions
            //
            this.lblInstructions.Anchor=System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
            this.lblInstructions.AutoSizeMode=DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblInstructions.Location=new System.Drawing.Point(0, 0);
            this.lblInstructions.Margin=new System.Windows.Forms.Padding(0);
            this.lblInstructions.Name="lblInstructions";
            this.lblInstructions.Size=new System.Drawing.Size(476, 20);
            this.lblInstructions.TabIndex=0;
            this.lblInstructions.Text="Area definitions are stored in .xml files in a folder designated for the purpose.";
            //
            // lblRelativePath
            //
            this.lblRelativePath.Anchor=System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
            this.lblRelativePath.Appearance.Font=new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.lblRelativePath.Appearance.Image=global::AutoGRAPHShell.UI.Properties.Resources.wng;
            this.lblRelativePath.Appearance.ImageAlign=System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRelativePath.Appearance.Options.UseFont=true;
            this.lblRelativePath.Appearance.Options.UseImage=true;
            this.lblRelativePath.Appearance.Options.UseImageAlign=true;
            this.lblRelativePath.AutoSizeMode=DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblRelativePath.ImageAlignToText=DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblRelativePath.Location=new System.Drawing.Point(0, 48);
            this.lblRelativePath.Margin=new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblRelativePath.Name="lblRelativeness";
            this.lblRelativePath.Size=new System.Drawing.Size(476, 20);
            this.lblRelativePath.TabIndex=3;
            this.lblRelativePath.ToolTip="When paths are stored, they are stored either relatively or absolutely. The path " +
                    "you have typed in is stored relative to the application data folder, if its name" +
                    " is not of the form \'../../..\'. App";
            //
            // DeviceDataHandlerModComOptAreaPrmsSheet
            //
            this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.lblRelativePath);
            this.Controls.Add(this.txtFolderForAreas);
            this.Controls.Add(this.lblInstructions);
            this.Name="DeviceDataHandlerModComOptAreaPrmsSheet";
            this.SettingsGroupIndex=4;
            this.Size=new System.Drawing.Size(476, 100);
            this.Text="Areas Folder";
            this.SetControlSettings+=new AGInterfaces.UI.ControlSettingsEventHandler(this.OnSetControlSettings);
            this.GetControlSettings+=new AGInterfaces.UI.ControlSettingsEventHandler(this.OnGetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.txtFolderForAreas.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.ButtonEdit txtFolderForAreas;
        private DevExpress.XtraEditors.LabelControl lblInstructions;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private DevExpress.XtraEditors.LabelControl lblRelativePath;
    }
}
