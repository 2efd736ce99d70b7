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
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions buttonEditImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this.rbIsProperty = new DevExpress.XtraEditors.CheckEdit();
            this.cbeProperty = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeElements = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.ceEnableOverlays = new DevExpress.XtraEditors.CheckEdit();
            this.rbIsList = new DevExpress.XtraEditors.CheckEdit();
            this.ceDetectRoutes = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceEnableOverlays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIsList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIsProperty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeProperty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeElements.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceDetectRoutes.Properties)).BeginInit();
            this.SuspendLayout();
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
            this.panelMain.Controls.Add(this.ceDetectRoutes);
            this.panelMain.Controls.Add(this.cbeProperty);
            this.panelMain.Controls.Add(this.ceEnableOverlays);
            this.panelMain.Controls.Add(this.rbIsProperty);
            this.panelMain.Controls.Add(this.rbIsList);
            this.panelMain.Controls.Add(this.cbeElements);
            this.panelMain.Location = new System.Drawing.Point(128, 0);
            this.panelMain.Size = new System.Drawing.Size(289, 271);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Properties.PopupControl = null;
            this.ContainerEditParam.Size = new System.Drawing.Size(85, 20);
            // 
            // ceEnableOverlays
            // 
            this.ceEnableOverlays.Location = new System.Drawing.Point(12, 123);
            this.ceEnableOverlays.Margin = new System.Windows.Forms.Padding(0);
            this.ceEnableOverlays.Name = "ceEnableOverlays";
            this.ceEnableOverlays.Properties.Caption = "Enable overlays on the map";
            this.ceEnableOverlays.Size = new System.Drawing.Size(142, 19);
            this.ceEnableOverlays.TabIndex = 4;
            this.ceEnableOverlays.ToolTip = "Enable overlays on the map";
            // 
            // rbIsList
            // 
            this.rbIsList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbIsList.EditValue = true;
            this.rbIsList.Location = new System.Drawing.Point(12, 12);
            this.rbIsList.Name = "rbIsList";
            this.rbIsList.Properties.Caption = "Set colors from list of groups on GeoFenced Map GUID";
            this.rbIsList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbIsList.Properties.RadioGroupIndex = 0;
            this.rbIsList.Size = new System.Drawing.Size(251, 19);
            this.rbIsList.TabIndex = 0;
            this.rbIsList.CheckedChanged += new System.EventHandler(this.rbIsList_CheckedChanged);
            // 
            // rbIsProperty
            // 
            this.rbIsProperty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbIsProperty.Location = new System.Drawing.Point(12, 61);
            this.rbIsProperty.Name = "rbIsProperty";
            this.rbIsProperty.Properties.Caption = "Set colors from the group property";
            this.rbIsProperty.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbIsProperty.Properties.RadioGroupIndex = 0;
            this.rbIsProperty.Size = new System.Drawing.Size(208, 19);
            this.rbIsProperty.TabIndex = 2;
            this.rbIsProperty.TabStop = false;
            // 
            // cbeProperty
            // 
            this.cbeProperty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbeProperty.Enabled = false;
            this.cbeProperty.Location = new System.Drawing.Point(26, 82);
            this.cbeProperty.Name = "cbeProperty";
            this.cbeProperty.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, false, true, false, buttonEditImageOptions, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.cbeProperty.Size = new System.Drawing.Size(256, 20);
            this.cbeProperty.TabIndex = 3;
            this.cbeProperty.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbeProperty_ButtonPressed);
            this.cbeProperty.EditValueChanged += new System.EventHandler(this.cbeProperty_EditValueChanged);
            this.cbeProperty.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cbeProperty_EditValueChanging);
            this.cbeProperty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbeProperty_KeyPress);
            // 
            // cbeElements
            // 
            this.cbeElements.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbeElements.Location = new System.Drawing.Point(26, 34);
            this.cbeElements.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.cbeElements.Name = "cbeElements";
            // 
            // cbeElements.Properties
            // 
            this.cbeElements.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeElements.Properties.NullText = "";
            this.cbeElements.Properties.TreeList = this.treeList1;
            this.cbeElements.Size = new System.Drawing.Size(256, 20);
            this.cbeElements.TabIndex = 1;
            this.cbeElements.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.cbeElements_Closed);
            // 
            // treeList1
            // 
            this.treeList1.Location = new System.Drawing.Point(0, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.AllowIndeterminateCheckState = true;
            this.treeList1.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeList1.OptionsView.ShowIndentAsRowStyle = true;
            this.treeList1.Size = new System.Drawing.Size(400, 200);
            this.treeList1.TabIndex = 0;
            // 
            // ceDetectRoutes
            // 
            this.ceDetectRoutes.Location = new System.Drawing.Point(12, 146);
            this.ceDetectRoutes.Margin = new System.Windows.Forms.Padding(0);
            this.ceDetectRoutes.Name = "ceDetectRoutes";
            this.ceDetectRoutes.Properties.Caption = "Process sessions on routes";
            this.ceDetectRoutes.Size = new System.Drawing.Size(142, 19);
            this.ceDetectRoutes.TabIndex = 6;
            // 
            // GeoFencesUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GeoFencesUC";
            this.Size = new System.Drawing.Size(471, 292);
            this.Load += new System.EventHandler(this.fillProperties);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceEnableOverlays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIsList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIsProperty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeProperty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeElements.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceDetectRoutes.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.TreeListLookUpEdit cbeElements;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraEditors.CheckEdit ceEnableOverlays;
        private DevExpress.XtraEditors.CheckEdit rbIsList;
        private DevExpress.XtraEditors.CheckEdit rbIsProperty;
        private DevExpress.XtraEditors.ComboBoxEdit cbeProperty;
        private DevExpress.XtraEditors.CheckEdit ceDetectRoutes;

    }
}
