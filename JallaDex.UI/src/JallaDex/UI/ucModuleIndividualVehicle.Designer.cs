namespace JallaDex.UI
{
    partial class ucModuleIndividualVehicle
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.chb_bDirectionVehicle = new DevExpress.XtraEditors.CheckEdit();
            this.labelColor = new DevExpress.XtraEditors.LabelControl();
            this.cee_ColorTrain = new DevExpress.XtraEditors.ColorEdit();
            this.labelCursor = new DevExpress.XtraEditors.LabelControl();
            this.tbc_factorCursor = new DevExpress.XtraEditors.TrackBarControl();
            this.labelFactorCursor = new DevExpress.XtraEditors.LabelControl();
            this.cb_bViewMoveVehicle = new DevExpress.XtraEditors.CheckEdit();
            this.lueTimeSizeVehicle = new DevExpress.XtraEditors.LookUpEdit();
            this.ice_SelectCursor = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.rb_enabledStatuses = new DevExpress.XtraEditors.CheckEdit();
            this.chb_EnableAdjustScaleVehicle = new DevExpress.XtraEditors.CheckEdit();
            this.ice_SelectTrail = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.tbc_iTextSizeVehicle = new DevExpress.XtraEditors.TrackBarControl();
            this.labelTextSize = new DevExpress.XtraEditors.LabelControl();
            this.pte_PictureCursor = new DevExpress.XtraEditors.PictureEdit();
            this.groupPreview = new DevExpress.XtraEditors.GroupControl();
            this.groupTrail = new DevExpress.XtraEditors.GroupControl();
            this.lc_indexVehide = new DevExpress.XtraEditors.LabelControl();
            this.labelTimeTrail = new DevExpress.XtraEditors.LabelControl();
            this.groupCursor = new DevExpress.XtraEditors.GroupControl();
            this.groupOptions = new DevExpress.XtraEditors.GroupControl();
            this.deT_timeSizeVehicle = new DevExpress.XtraEditors.TimeSpanEdit();
            this.chb_IsEnabledFlashingTrain = new DevExpress.XtraEditors.CheckEdit();
            this.chb_enableSerialNumberCarTrain = new DevExpress.XtraEditors.CheckEdit();
            this.chb_IsDoNotCenterMultitrackMode = new DevExpress.XtraEditors.CheckEdit();
            this.cb_bViewOnlyMoveVehicle = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_bDirectionVehicle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cee_ColorTrain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbc_factorCursor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbc_factorCursor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_bViewMoveVehicle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTimeSizeVehicle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ice_SelectCursor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb_enabledStatuses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_EnableAdjustScaleVehicle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ice_SelectTrail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbc_iTextSizeVehicle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbc_iTextSizeVehicle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pte_PictureCursor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPreview)).BeginInit();
            this.groupPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupTrail)).BeginInit();
            this.groupTrail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupCursor)).BeginInit();
            this.groupCursor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupOptions)).BeginInit();
            this.groupOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deT_timeSizeVehicle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_IsEnabledFlashingTrain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_enableSerialNumberCarTrain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_IsDoNotCenterMultitrackMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_bViewOnlyMoveVehicle.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chb_bDirectionVehicle
            // 
            this.chb_bDirectionVehicle.Location = new System.Drawing.Point(5, 47);
            this.chb_bDirectionVehicle.Name = ResourceStringTable.GetString(4471);
            this.chb_bDirectionVehicle.Properties.Caption = ResourceStringTable.GetString(4741);
            this.chb_bDirectionVehicle.Size = new System.Drawing.Size(388, 19);
            this.chb_bDirectionVehicle.TabIndex = 1;
            // 
            // labelColor
            // 
            this.labelColor.Location = new System.Drawing.Point(6, 27);
            this.labelColor.Name = ResourceStringTable.GetString(4798);
            this.labelColor.Size = new System.Drawing.Size(29, 13);
            this.labelColor.TabIndex = 0;
            this.labelColor.Text = ResourceStringTable.GetString(4959);
            // 
            // cee_ColorTrain
            // 
            this.cee_ColorTrain.EditValue = System.Drawing.Color.Empty;
            this.cee_ColorTrain.Location = new System.Drawing.Point(75, 24);
            this.cee_ColorTrain.Name = ResourceStringTable.GetString(4964);
            this.cee_ColorTrain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cee_ColorTrain.Properties.ShowSystemColors = false;
            this.cee_ColorTrain.Properties.ShowWebColors = false;
            this.cee_ColorTrain.Size = new System.Drawing.Size(120, 20);
            this.cee_ColorTrain.TabIndex = 1;
            this.cee_ColorTrain.EditValueChanged += new System.EventHandler(this.cee_ColorCursor_EditValueChanged);
            // 
            // labelCursor
            // 
            this.labelCursor.Location = new System.Drawing.Point(6, 52);
            this.labelCursor.Name = ResourceStringTable.GetString(5029);
            this.labelCursor.Size = new System.Drawing.Size(28, 13);
            this.labelCursor.TabIndex = 2;
            this.labelCursor.Text = ResourceStringTable.GetString(4999);
            // 
            // tbc_factorCursor
            // 
            this.tbc_factorCursor.EditValue = 5;
            this.tbc_factorCursor.Location = new System.Drawing.Point(47, 27);
            this.tbc_factorCursor.Name = ResourceStringTable.GetString(5035);
            this.tbc_factorCursor.Properties.AutoSize = false;
            this.tbc_factorCursor.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.tbc_factorCursor.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tbc_factorCursor.Properties.Minimum = 1;
            this.tbc_factorCursor.Size = new System.Drawing.Size(132, 32);
            this.tbc_factorCursor.TabIndex = 1;
            this.tbc_factorCursor.Value = 5;
            this.tbc_factorCursor.ValueChanged += new System.EventHandler(this.tbc_factorCursor_ValueChanged);
            // 
            // labelFactorCursor
            // 
            this.labelFactorCursor.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelFactorCursor.Location = new System.Drawing.Point(5, 27);
            this.labelFactorCursor.Name = ResourceStringTable.GetString(7373);
            this.labelFactorCursor.Size = new System.Drawing.Size(38, 32);
            this.labelFactorCursor.TabIndex = 0;
            this.labelFactorCursor.Text = ResourceStringTable.GetString(7376);
            // 
            // cb_bViewMoveVehicle
            // 
            this.cb_bViewMoveVehicle.Location = new System.Drawing.Point(5, 97);
            this.cb_bViewMoveVehicle.Name = ResourceStringTable.GetString(7384);
            this.cb_bViewMoveVehicle.Properties.Caption = ResourceStringTable.GetString(5051);
            this.cb_bViewMoveVehicle.Size = new System.Drawing.Size(231, 19);
            this.cb_bViewMoveVehicle.TabIndex = 3;
            this.cb_bViewMoveVehicle.CheckedChanged += new System.EventHandler(this.chb_bViewOnlyMoveVehicle_CheckedChanged);
            // 
            // lueTimeSizeVehicle
            // 
            this.lueTimeSizeVehicle.Location = new System.Drawing.Point(75, 24);
            this.lueTimeSizeVehicle.Name = ResourceStringTable.GetString(5099);
            this.lueTimeSizeVehicle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lueTimeSizeVehicle.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStringTable.GetString(5100), ResourceStringTable.GetString(5115), 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Center, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.False)});
            this.lueTimeSizeVehicle.Properties.DisplayMember = ResourceStringTable.GetString(5100);
            this.lueTimeSizeVehicle.Properties.DropDownRows = 5;
            this.lueTimeSizeVehicle.Properties.NullText = "";
            this.lueTimeSizeVehicle.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.lueTimeSizeVehicle.Properties.PopupSizeable = false;
            this.lueTimeSizeVehicle.Properties.PopupWidth = 90;
            this.lueTimeSizeVehicle.Properties.ShowFooter = false;
            this.lueTimeSizeVehicle.Properties.ShowHeader = false;
            this.lueTimeSizeVehicle.Properties.ValueMember = ResourceStringTable.GetString(7173);
            this.lueTimeSizeVehicle.Size = new System.Drawing.Size(120, 20);
            this.lueTimeSizeVehicle.TabIndex = 1;
            this.lueTimeSizeVehicle.EditValueChanged += new System.EventHandler(this.lueTimeSizeVehicle_EditValueChanged);
            // 
            // ice_SelectCursor
            // 
            this.ice_SelectCursor.Location = new System.Drawing.Point(75, 49);
            this.ice_SelectCursor.Name = ResourceStringTable.GetString(7171);
            this.ice_SelectCursor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ice_SelectCursor.Size = new System.Drawing.Size(120, 20);
            this.ice_SelectCursor.TabIndex = 3;
            // 
            // rb_enabledStatuses
            // 
            this.rb_enabledStatuses.Location = new System.Drawing.Point(5, 22);
            this.rb_enabledStatuses.Name = ResourceStringTable.GetString(4970);
            this.rb_enabledStatuses.Properties.Caption = ResourceStringTable.GetString(7301);
            this.rb_enabledStatuses.Size = new System.Drawing.Size(388, 19);
            this.rb_enabledStatuses.TabIndex = 0;
            // 
            // chb_EnableAdjustScaleVehicle
            // 
            this.chb_EnableAdjustScaleVehicle.Location = new System.Drawing.Point(5, 72);
            this.chb_EnableAdjustScaleVehicle.Name = ResourceStringTable.GetString(7313);
            this.chb_EnableAdjustScaleVehicle.Properties.Caption = ResourceStringTable.GetString(7335);
            this.chb_EnableAdjustScaleVehicle.Size = new System.Drawing.Size(388, 19);
            this.chb_EnableAdjustScaleVehicle.TabIndex = 2;
            // 
            // ice_SelectTrail
            // 
            this.ice_SelectTrail.Enabled = false;
            this.ice_SelectTrail.Location = new System.Drawing.Point(75, 50);
            this.ice_SelectTrail.Name = ResourceStringTable.GetString(4920);
            this.ice_SelectTrail.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ice_SelectTrail.Size = new System.Drawing.Size(120, 20);
            this.ice_SelectTrail.TabIndex = 3;
            // 
            // tbc_iTextSizeVehicle
            // 
            this.tbc_iTextSizeVehicle.EditValue = 8;
            this.tbc_iTextSizeVehicle.Location = new System.Drawing.Point(49, 65);
            this.tbc_iTextSizeVehicle.Name = ResourceStringTable.GetString(4939);
            this.tbc_iTextSizeVehicle.Properties.AutoSize = false;
            this.tbc_iTextSizeVehicle.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.tbc_iTextSizeVehicle.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tbc_iTextSizeVehicle.Properties.LargeChange = 1;
            this.tbc_iTextSizeVehicle.Properties.Maximum = 15;
            this.tbc_iTextSizeVehicle.Properties.Minimum = 6;
            this.tbc_iTextSizeVehicle.Size = new System.Drawing.Size(132, 32);
            this.tbc_iTextSizeVehicle.TabIndex = 3;
            this.tbc_iTextSizeVehicle.Value = 8;
            this.tbc_iTextSizeVehicle.ValueChanged += new System.EventHandler(this.tbc_iTextSizeVehicle_ValueChanged);
            // 
            // labelTextSize
            // 
            this.labelTextSize.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelTextSize.Location = new System.Drawing.Point(6, 65);
            this.labelTextSize.Name = ResourceStringTable.GetString(7402);
            this.labelTextSize.Size = new System.Drawing.Size(37, 32);
            this.labelTextSize.TabIndex = 2;
            this.labelTextSize.Text = ResourceStringTable.GetString(7423);
            // 
            // pte_PictureCursor
            // 
            this.pte_PictureCursor.Cursor = System.Windows.Forms.Cursors.Default;
            this.pte_PictureCursor.Location = new System.Drawing.Point(34, 105);
            this.pte_PictureCursor.Name = ResourceStringTable.GetString(4443);
            this.pte_PictureCursor.Properties.ReadOnly = true;
            this.pte_PictureCursor.Size = new System.Drawing.Size(120, 128);
            this.pte_PictureCursor.TabIndex = 4;
            // 
            // groupPreview
            // 
            this.groupPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPreview.Controls.Add(this.pte_PictureCursor);
            this.groupPreview.Controls.Add(this.tbc_iTextSizeVehicle);
            this.groupPreview.Controls.Add(this.labelTextSize);
            this.groupPreview.Controls.Add(this.tbc_factorCursor);
            this.groupPreview.Controls.Add(this.labelFactorCursor);
            this.groupPreview.Location = new System.Drawing.Point(209, 3);
            this.groupPreview.Name = ResourceStringTable.GetString(4680);
            this.groupPreview.Size = new System.Drawing.Size(243, 238);
            this.groupPreview.TabIndex = 2;
            this.groupPreview.Text = ResourceStringTable.GetString(4689);
            // 
            // groupTrail
            // 
            this.groupTrail.Controls.Add(this.ice_SelectTrail);
            this.groupTrail.Controls.Add(this.lc_indexVehide);
            this.groupTrail.Controls.Add(this.lueTimeSizeVehicle);
            this.groupTrail.Controls.Add(this.labelTimeTrail);
            this.groupTrail.Location = new System.Drawing.Point(3, 127);
            this.groupTrail.Name = ResourceStringTable.GetString(4700);
            this.groupTrail.Size = new System.Drawing.Size(200, 114);
            this.groupTrail.TabIndex = 1;
            this.groupTrail.Text = ResourceStringTable.GetString(4708);
            // 
            // lc_indexVehide
            // 
            this.lc_indexVehide.Enabled = false;
            this.lc_indexVehide.Location = new System.Drawing.Point(6, 53);
            this.lc_indexVehide.Name = ResourceStringTable.GetString(4726);
            this.lc_indexVehide.Size = new System.Drawing.Size(28, 13);
            this.lc_indexVehide.TabIndex = 2;
            this.lc_indexVehide.Text = ResourceStringTable.GetString(4999);
            // 
            // labelTimeTrail
            // 
            this.labelTimeTrail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeTrail.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelTimeTrail.Location = new System.Drawing.Point(6, 24);
            this.labelTimeTrail.Margin = new System.Windows.Forms.Padding(0);
            this.labelTimeTrail.Name = ResourceStringTable.GetString(7590);
            this.labelTimeTrail.Size = new System.Drawing.Size(54, 20);
            this.labelTimeTrail.TabIndex = 0;
            this.labelTimeTrail.Text = ResourceStringTable.GetString(7601);
            // 
            // groupCursor
            // 
            this.groupCursor.Controls.Add(this.ice_SelectCursor);
            this.groupCursor.Controls.Add(this.labelCursor);
            this.groupCursor.Controls.Add(this.cee_ColorTrain);
            this.groupCursor.Controls.Add(this.labelColor);
            this.groupCursor.Location = new System.Drawing.Point(3, 3);
            this.groupCursor.Name = ResourceStringTable.GetString(7609);
            this.groupCursor.Size = new System.Drawing.Size(200, 118);
            this.groupCursor.TabIndex = 0;
            this.groupCursor.Text = ResourceStringTable.GetString(5005);
            // 
            // groupOptions
            // 
            this.groupOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupOptions.Controls.Add(this.deT_timeSizeVehicle);
            this.groupOptions.Controls.Add(this.chb_IsEnabledFlashingTrain);
            this.groupOptions.Controls.Add(this.chb_enableSerialNumberCarTrain);
            this.groupOptions.Controls.Add(this.chb_IsDoNotCenterMultitrackMode);
            this.groupOptions.Controls.Add(this.cb_bViewOnlyMoveVehicle);
            this.groupOptions.Controls.Add(this.cb_bViewMoveVehicle);
            this.groupOptions.Controls.Add(this.chb_EnableAdjustScaleVehicle);
            this.groupOptions.Controls.Add(this.chb_bDirectionVehicle);
            this.groupOptions.Controls.Add(this.rb_enabledStatuses);
            this.groupOptions.Location = new System.Drawing.Point(3, 247);
            this.groupOptions.Name = ResourceStringTable.GetString(4864);
            this.groupOptions.Size = new System.Drawing.Size(449, 227);
            this.groupOptions.TabIndex = 3;
            this.groupOptions.Text = ResourceStringTable.GetString(4875);
            // 
            // deT_timeSizeVehicle
            // 
            this.deT_timeSizeVehicle.EditValue = System.TimeSpan.Parse(ResourceStringTable.GetString(4880));
            this.deT_timeSizeVehicle.Location = new System.Drawing.Point(242, 97);
            this.deT_timeSizeVehicle.Name = ResourceStringTable.GetString(4891);
            this.deT_timeSizeVehicle.Properties.AllowEditSeconds = false;
            this.deT_timeSizeVehicle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deT_timeSizeVehicle.Properties.Mask.EditMask = ResourceStringTable.GetString(4910);
            this.deT_timeSizeVehicle.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.deT_timeSizeVehicle.Properties.MinValue = System.TimeSpan.Parse(ResourceStringTable.GetString(4913));
            this.deT_timeSizeVehicle.Size = new System.Drawing.Size(100, 20);
            this.deT_timeSizeVehicle.TabIndex = 4;
            // 
            // chb_IsEnabledFlashingTrain
            // 
            this.chb_IsEnabledFlashingTrain.Location = new System.Drawing.Point(5, 198);
            this.chb_IsEnabledFlashingTrain.Name = ResourceStringTable.GetString(7239);
            this.chb_IsEnabledFlashingTrain.Properties.Caption = ResourceStringTable.GetString(7262);
            this.chb_IsEnabledFlashingTrain.Size = new System.Drawing.Size(434, 19);
            this.chb_IsEnabledFlashingTrain.TabIndex = 8;
            // 
            // chb_enableSerialNumberCarTrain
            // 
            this.chb_enableSerialNumberCarTrain.Location = new System.Drawing.Point(5, 173);
            this.chb_enableSerialNumberCarTrain.Name = ResourceStringTable.GetString(7288);
            this.chb_enableSerialNumberCarTrain.Properties.Caption = ResourceStringTable.GetString(7573);
            this.chb_enableSerialNumberCarTrain.Size = new System.Drawing.Size(338, 19);
            this.chb_enableSerialNumberCarTrain.TabIndex = 7;
            // 
            // chb_IsDoNotCenterMultitrackMode
            // 
            this.chb_IsDoNotCenterMultitrackMode.Location = new System.Drawing.Point(5, 148);
            this.chb_IsDoNotCenterMultitrackMode.Name = ResourceStringTable.GetString(4812);
            this.chb_IsDoNotCenterMultitrackMode.Properties.Caption = ResourceStringTable.GetString(4832);
            this.chb_IsDoNotCenterMultitrackMode.Size = new System.Drawing.Size(435, 19);
            this.chb_IsDoNotCenterMultitrackMode.TabIndex = 6;
            // 
            // cb_bViewOnlyMoveVehicle
            // 
            this.cb_bViewOnlyMoveVehicle.Location = new System.Drawing.Point(5, 122);
            this.cb_bViewOnlyMoveVehicle.Name = ResourceStringTable.GetString(4647);
            this.cb_bViewOnlyMoveVehicle.Properties.Caption = ResourceStringTable.GetString(4669);
            this.cb_bViewOnlyMoveVehicle.Size = new System.Drawing.Size(268, 19);
            this.cb_bViewOnlyMoveVehicle.TabIndex = 5;
            // 
            // ucModuleIndividualVehicle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupOptions);
            this.Controls.Add(this.groupPreview);
            this.Controls.Add(this.groupTrail);
            this.Controls.Add(this.groupCursor);
            this.Name = ResourceStringTable.GetString(7197);
            this.Size = new System.Drawing.Size(455, 477);
            this.Text = ResourceStringTable.GetString(7223);
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ControlSettings_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ControlSettings_GetControlSettings);
            this.Load += new System.EventHandler(this.ControlSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_bDirectionVehicle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cee_ColorTrain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbc_factorCursor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbc_factorCursor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_bViewMoveVehicle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueTimeSizeVehicle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ice_SelectCursor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rb_enabledStatuses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_EnableAdjustScaleVehicle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ice_SelectTrail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbc_iTextSizeVehicle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbc_iTextSizeVehicle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pte_PictureCursor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupPreview)).EndInit();
            this.groupPreview.ResumeLayout(false);
            this.groupPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupTrail)).EndInit();
            this.groupTrail.ResumeLayout(false);
            this.groupTrail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupCursor)).EndInit();
            this.groupCursor.ResumeLayout(false);
            this.groupCursor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupOptions)).EndInit();
            this.groupOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deT_timeSizeVehicle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_IsEnabledFlashingTrain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_enableSerialNumberCarTrain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chb_IsDoNotCenterMultitrackMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cb_bViewOnlyMoveVehicle.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chb_bDirectionVehicle;
        private DevExpress.XtraEditors.LabelControl labelColor;
        private DevExpress.XtraEditors.ColorEdit cee_ColorTrain;
        private DevExpress.XtraEditors.LabelControl labelCursor;
        private DevExpress.XtraEditors.TrackBarControl tbc_factorCursor;
        private DevExpress.XtraEditors.LabelControl labelFactorCursor;
        private DevExpress.XtraEditors.CheckEdit cb_bViewMoveVehicle;
        private DevExpress.XtraEditors.LookUpEdit lueTimeSizeVehicle;
        private DevExpress.XtraEditors.ImageComboBoxEdit ice_SelectCursor;
        private DevExpress.XtraEditors.ImageComboBoxEdit ice_SelectTrail;
        private DevExpress.XtraEditors.TrackBarControl tbc_iTextSizeVehicle;
        private DevExpress.XtraEditors.LabelControl labelTextSize;
        private DevExpress.XtraEditors.CheckEdit chb_EnableAdjustScaleVehicle;
        private DevExpress.XtraEditors.CheckEdit rb_enabledStatuses;
        private DevExpress.XtraEditors.PictureEdit pte_PictureCursor;
        private DevExpress.XtraEditors.GroupControl groupPreview;
        private DevExpress.XtraEditors.GroupControl groupTrail;
        private DevExpress.XtraEditors.GroupControl groupCursor;
        private DevExpress.XtraEditors.LabelControl lc_indexVehide;
        private DevExpress.XtraEditors.LabelControl labelTimeTrail;
        private DevExpress.XtraEditors.GroupControl groupOptions;
        private DevExpress.XtraEditors.CheckEdit chb_IsDoNotCenterMultitrackMode;
        private DevExpress.XtraEditors.CheckEdit chb_enableSerialNumberCarTrain;
        private DevExpress.XtraEditors.CheckEdit chb_IsEnabledFlashingTrain;
        private DevExpress.XtraEditors.CheckEdit cb_bViewOnlyMoveVehicle;
        private DevExpress.XtraEditors.TimeSpanEdit deT_timeSizeVehicle;
    }
}
