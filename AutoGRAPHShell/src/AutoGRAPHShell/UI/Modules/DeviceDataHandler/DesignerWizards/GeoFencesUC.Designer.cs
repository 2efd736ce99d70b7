namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class GeoFencesUC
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
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this.cbFullGeofence = new DevExpress.XtraEditors.CheckEdit();
            this.cbBySchemeProperties = new DevExpress.XtraEditors.CheckEdit();
            this.cbByGeoObjects = new DevExpress.XtraEditors.CheckEdit();
            this.CbScheme = new DevExpress.XtraEditors.ComboBoxEdit();
            this.teGeoObjects = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.cb_detect_path = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFullGeofence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBySchemeProperties.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbByGeoObjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CbScheme.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teGeoObjects.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_detect_path.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.cb_detect_path);
            this.panelMain.Controls.Add(this.CbScheme);
            this.panelMain.Controls.Add(this.cbFullGeofence);
            this.panelMain.Controls.Add(this.cbBySchemeProperties);
            this.panelMain.Controls.Add(this.cbByGeoObjects);
            this.panelMain.Controls.Add(this.teGeoObjects);
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(31, 271);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Location = new System.Drawing.Point(31, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(97, 271);
            this.panelBaseParam.Visible = false;
            // 
            // panelMain
            // 
            this.panelMain.Location = new System.Drawing.Point(128, 0);
            this.panelMain.Size = new System.Drawing.Size(289, 271);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Properties.PopupControl = null;
            this.ContainerEditParam.Size = new System.Drawing.Size(85, 20);
            // 
            // cbFullGeofence
            // 
            this.cbFullGeofence.Location = new System.Drawing.Point(12, 123);
            this.cbFullGeofence.Margin = new System.Windows.Forms.Padding(0);
            this.cbFullGeofence.Name = "cbFullGeofence";
            this.cbFullGeofence.Properties.Caption = "Полные геограничения";
            this.cbFullGeofence.Size = new System.Drawing.Size(142, 19);
            this.cbFullGeofence.TabIndex = 4;
            this.cbFullGeofence.ToolTip = "Учитывать наложение геозон";
            // 
            // cbByGeoObjects
            // 
            this.cbByGeoObjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbByGeoObjects.EditValue = true;
            this.cbByGeoObjects.Location = new System.Drawing.Point(12, 12);
            this.cbByGeoObjects.Name = "cbByGeoObjects";
            this.cbByGeoObjects.Properties.Caption = "По геообъектам";
            this.cbByGeoObjects.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbByGeoObjects.Properties.RadioGroupIndex = 0;
            this.cbByGeoObjects.Size = new System.Drawing.Size(251, 19);
            this.cbByGeoObjects.TabIndex = 0;
            this.cbByGeoObjects.CheckedChanged += new System.EventHandler(this.chbByPropertiesParam_CheckedChanged);
            // 
            // cbBySchemeProperties
            // 
            this.cbBySchemeProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBySchemeProperties.Location = new System.Drawing.Point(12, 61);
            this.cbBySchemeProperties.Name = "cbBySchemeProperties";
            this.cbBySchemeProperties.Properties.Caption = "По свойствам схемы";
            this.cbBySchemeProperties.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.cbBySchemeProperties.Properties.RadioGroupIndex = 0;
            this.cbBySchemeProperties.Size = new System.Drawing.Size(208, 19);
            this.cbBySchemeProperties.TabIndex = 2;
            this.cbBySchemeProperties.TabStop = false;
            // 
            // CbScheme
            // 
            this.CbScheme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CbScheme.Enabled = false;
            this.CbScheme.Location = new System.Drawing.Point(26, 82);
            this.CbScheme.Name = "CbScheme";
            this.CbScheme.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, false, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.CbScheme.Size = new System.Drawing.Size(256, 20);
            this.CbScheme.TabIndex = 3;
            this.CbScheme.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbByPropertiesParam_ButtonClick);
            this.CbScheme.EditValueChanged += new System.EventHandler(this.textEditParam_EditValueChanged);
            this.CbScheme.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.CbScheme_EditValueChanging);
            this.CbScheme.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CbScheme_KeyPress);
            // 
            // teGeoObjects
            // 
            this.teGeoObjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teGeoObjects.Location = new System.Drawing.Point(26, 34);
            this.teGeoObjects.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.teGeoObjects.Name = "teGeoObjects";
            this.teGeoObjects.Properties.NullText = "";
            this.teGeoObjects.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.teGeoObjects.Properties.TreeList = this.treeList;
            this.teGeoObjects.Size = new System.Drawing.Size(256, 20);
            this.teGeoObjects.TabIndex = 1;
            this.teGeoObjects.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.teGeoObjects_Closed);
            // 
            // treeList
            // 
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.AllowIndeterminateCheckState = true;
            this.treeList.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeList.OptionsView.ShowIndentAsRowStyle = true;
            this.treeList.Size = new System.Drawing.Size(400, 200);
            this.treeList.TabIndex = 0;
            // 
            // cb_detect_path
            // 
            this.cb_detect_path.Location = new System.Drawing.Point(12, 146);
            this.cb_detect_path.Margin = new System.Windows.Forms.Padding(0);
            this.cb_detect_path.Name = "cb_detect_path";
            this.cb_detect_path.Properties.Caption = "Детектировать пути";
            this.cb_detect_path.Size = new System.Drawing.Size(142, 19);
            this.cb_detect_path.TabIndex = 6;
            // 
            // GeoFencesUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GeoFencesUC";
            this.Size = new System.Drawing.Size(471, 292);
            this.Load += new System.EventHandler(this.CbScheme_FillItems);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFullGeofence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBySchemeProperties.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbByGeoObjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CbScheme.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teGeoObjects.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_detect_path.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.CheckEdit cbFullGeofence;
        private DevExpress.XtraEditors.CheckEdit cbBySchemeProperties;
        private DevExpress.XtraEditors.CheckEdit cbByGeoObjects;
        private DevExpress.XtraEditors.ComboBoxEdit CbScheme;
        private DevExpress.XtraEditors.TreeListLookUpEdit teGeoObjects;
        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraEditors.CheckEdit cb_detect_path;
    }
}
