/*
 * Provides a settings panel for a module's geofence display options, built from DevExpress radio
 * groups, check boxes, a font-size track bar and a sample picture. Through GetControlSettings the
 * host hands in a settings object, and a copy of it is kept locally. Through SetControlSettings
 * the current editor states are written back into the host's object. Moving the track bar updates
 * the local copy's font size and redraws a red-boxed sample label so the chosen size can be seen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors.Controls;
using System.Collections.Generic;

namespace JallaDex.UI
{
	public partial class ucModuleIndividualGeoFence : ModuleControl
	{

        /// <summary>
        /// Vertical centre point around which SetAnnotationSampleDisplay places the sample; the
        /// sample's top edge is this value minus half the measured text height.
        /// </summary>
        private float nStartingPointForAnnotationCharacterVpositionOnGf;
        /// <summary>
        /// Horizontal counterpart of the vertical centre; the left edge is this value minus half
        /// the measured text width.
        /// </summary>
        private float nStartingPointForAnnotationCharacterHpositionOnGf;
        /// <summary>
        /// Drawing surface for the sample label; it is cleared to transparent before each redraw so
        /// earlier, larger samples leave no trace.
        /// </summary>
        private Graphics gGeoFenceStyle;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Local working copy of the settings; it starts as a default instance and is replaced by a
        /// copy in GetControlSettings.
        /// </summary>
        private setModuleIndividual smoIndividualSetting = new setModuleIndividual();
        private DevExpress.XtraEditors.LabelControl lcNameCombinationstatus;
        private DevExpress.XtraEditors.RadioGroup rgGeoFenceStatus;
        private DevExpress.XtraEditors.CheckEdit gfIsChpTextTopMost;
        private DevExpress.XtraEditors.RadioGroup rgScaleSettingForGeoFence;
        private DevExpress.XtraEditors.LabelControl lcScaleSettingForGeoFence;
        private DevExpress.XtraEditors.CheckEdit disableGFLineOptimalDrawing;
        /// <summary>
        /// Its value is read both for the sample drawing and for chpSizeFontName written back in
        /// SetControlSettings.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl tbcFontSize;
        private DevExpress.XtraEditors.LabelControl lcTemplateIniFileName;

        /// <summary>
        /// Cadena que muestra la implementación de traducción de texto de los ejemplos
        /// </summary>
        [Translatable]
        public string strExample = ResourceStringTable.GetString(5363);
        private DevExpress.XtraEditors.PictureEdit peSampleDisplay;
        private DevExpress.XtraEditors.CheckEdit isPreviousViewGeoFence;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ucModuleIndividualGeoFence()
        {   
            
            InitializeComponent();
        }
        #region Implementación de los eventos requeridos por ModuleControl
        /// <summary>
        /// Handler for GetControlSettings, wired in InitializeComponent; it only stores a copy and
        /// does not itself change any editor.
        /// </summary>
        private void uceScaleBarForIndividualModule_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            setModuleIndividual s = e.SettingsObject as setModuleIndividual;
            // A settings object of another type is ignored and the previous copy is kept.
            if (s == null) return;

            // A copy is kept instead of the caller's object, so sample-size edits made here leave
            // the incoming settings untouched until SetControlSettings writes them back.
            smoIndividualSetting = new setModuleIndividual(s); 
            
        }
        /// <summary>
        /// Handler for SetControlSettings; it writes into the caller's object rather than the local
        /// copy, and fields these editors don't cover are left as they were.
        /// </summary>
        private void uceScaleBarForIndividualModule_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            setModuleIndividual s = e.SettingsObject as setModuleIndividual;
            if (s == null) return;

            // The radio item values 0, 1 and 2 are cast straight to GeoFenceNameStatus, so the
            // item order must match the enum order.
            s.geoFenceNameStatus = (GeoFenceNameStatus)rgGeoFenceStatus.SelectedIndex;
            s.IsChpTextTopMost = gfIsChpTextTopMost.Checked;

            // Index 0 turns both scale flags off, index 1 enables only the single-geofence flag
            // and index 2 only the plural one; any other index falls to the default, so the two
            // flags are never both true.
            int num = rgScaleSettingForGeoFence.SelectedIndex;
            switch (num)
            {
                case 1:
                    s.EnableAdjustScaleGeoFence = true;
                    s.EnableAdjustScaleGeoFences = false;
                    break;
                case 2:
                    s.EnableAdjustScaleGeoFence = false;
                    s.EnableAdjustScaleGeoFences = true;
                    break;
                default:
                    s.EnableAdjustScaleGeoFence = false;
                    s.EnableAdjustScaleGeoFences = false;
                    break;
            }

            s.IsDisableOptimalDrawingGfLine = disableGFLineOptimalDrawing.Checked;
            s.IsPreviousViewGeoFence = isPreviousViewGeoFence.Checked;
            // The cast assumes EditValue holds a boxed int; the designer sets it to 8 and the
            // track bar range is 6 to 15, so the stored size stays within that range.
            s.chpSizeFontName = (int)tbcFontSize.EditValue;
        }
        #endregion


        /// <summary>
        /// Wired to the track bar's ValueChanged, so it runs on every step between 6 and 15.
        /// </summary>
        private void tbcFontSize_EditValueChanged(object sender, EventArgs e)
        {
            // Only the local copy is updated here; the value reaches the caller's settings in
            // SetControlSettings.
            smoIndividualSetting.chpSizeFontName = (int)tbcFontSize.EditValue;
            SetAnnotationSampleDisplay();
        }
        //Ejemplo que se muestra cuando el cambio de tamaño de fuente cambia
        private void SetAnnotationSampleDisplay()
        {
            // 透明色で画面をクリア
            this.gGeoFenceStyle.Clear(Color.Transparent);

            // A new Font is created on every redraw.
            Font oFontName = new Font(ResourceStringTable.GetString(5371), smoIndividualSetting.chpSizeFontName, FontStyle.Regular);

            // The measured size is used twice, for the red box and for centring, so box and text
            // always match for the chosen font.
            System.Drawing.SizeF stheGeofenceNameSize = this.gGeoFenceStyle.MeasureString(strExample, oFontName);

            // Centres the sample on the starting point; for example, a height of 12 and a start of
            // 16 put the top at 10.
            float vCharacterLocation = nStartingPointForAnnotationCharacterVpositionOnGf - stheGeofenceNameSize.Height / 2;
            float cCharacterLocation = nStartingPointForAnnotationCharacterHpositionOnGf - stheGeofenceNameSize.Width / 2;

            // The box is filled before the text is drawn; swapping the two calls would paint the
            // red over the white text.
            this.gGeoFenceStyle.FillRectangle(Brushes.Red, cCharacterLocation, vCharacterLocation, stheGeofenceNameSize.Width, stheGeofenceNameSize.Height);
            this.gGeoFenceStyle.DrawString(strExample, oFontName, Brushes.White, cCharacterLocation, vCharacterLocation);
            // The Font holds a GDI handle, so it is released once drawing is done rather than left
            // for the finalizer.
            oFontName.Dispose();

            // Invalidate is needed because drawing into the Graphics alone does not repaint the
            // picture control.
            peSampleDisplay.Invalidate();
        }
        #region Release del recurso usado
        /// <summary>
        /// Cierto cuando ha sido ordenado liberar los recursos utilizados por el componente visual.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; the base call runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        /// <summary>
        /// Método necesario para admitir el Diseñador. 
        /// No se puede modificar el contenido del método con el editor de código.
        /// </summary>
        //Aquí sólo ponemos los componentes utilizados
        private void InitializeComponent()
        {
            this.lcNameCombinationstatus = new DevExpress.XtraEditors.LabelControl();
            this.rgGeoFenceStatus = new DevExpress.XtraEditors.RadioGroup();
            this.gfIsChpTextTopMost = new DevExpress.XtraEditors.CheckEdit();
            this.rgScaleSettingForGeoFence = new DevExpress.XtraEditors.RadioGroup();
            this.lcScaleSettingForGeoFence = new DevExpress.XtraEditors.LabelControl();
            this.disableGFLineOptimalDrawing = new DevExpress.XtraEditors.CheckEdit();
            this.tbcFontSize = new DevExpress.XtraEditors.TrackBarControl();
            this.lcTemplateIniFileName = new DevExpress.XtraEditors.LabelControl();
            this.peSampleDisplay = new DevExpress.XtraEditors.PictureEdit();
            this.isPreviousViewGeoFence = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgGeoFenceStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gfIsChpTextTopMost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgScaleSettingForGeoFence.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disableGFLineOptimalDrawing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbcFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbcFontSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peSampleDisplay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isPreviousViewGeoFence.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // lcNameCombinationstatus
            //
            this.lcNameCombinationstatus.Location = new System.Drawing.Point(3, 3);
            this.lcNameCombinationstatus.Name = ResourceStringTable.GetString(5628);
            this.lcNameCombinationstatus.Size = new System.Drawing.Size(59, 13);
            this.lcNameCombinationstatus.TabIndex = 0;
            this.lcNameCombinationstatus.Text = ResourceStringTable.GetString(5389);
            //
            // rgGeoFenceStatus
            //
            this.rgGeoFenceStatus.EditValue = ((object)(1));
            this.rgGeoFenceStatus.Location = new System.Drawing.Point(3, 22);
            this.rgGeoFenceStatus.Name = ResourceStringTable.GetString(5202);
            this.rgGeoFenceStatus.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgGeoFenceStatus.Properties.Appearance.Options.UseBackColor = true;
            this.rgGeoFenceStatus.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgGeoFenceStatus.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, ResourceStringTable.GetString(5120)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, ResourceStringTable.GetString(5129)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, ResourceStringTable.GetString(5139))});
            this.rgGeoFenceStatus.Size = new System.Drawing.Size(540, 74);
            this.rgGeoFenceStatus.TabIndex = 1;
            //
            // gfIsChpTextTopMost
            //
            this.gfIsChpTextTopMost.Location = new System.Drawing.Point(3, 102);
            this.gfIsChpTextTopMost.Name = ResourceStringTable.GetString(5145);
            this.gfIsChpTextTopMost.Properties.Caption = ResourceStringTable.GetString(5578);
            this.gfIsChpTextTopMost.Size = new System.Drawing.Size(282, 19);
            this.gfIsChpTextTopMost.TabIndex = 2;
            //
            // rgScaleSettingForGeoFence
            //
            this.rgScaleSettingForGeoFence.EditValue = ((object)(0));
            this.rgScaleSettingForGeoFence.Location = new System.Drawing.Point(3, 184);
            this.rgScaleSettingForGeoFence.Name = ResourceStringTable.GetString(5160);
            this.rgScaleSettingForGeoFence.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgScaleSettingForGeoFence.Properties.Appearance.Options.UseBackColor = true;
            this.rgScaleSettingForGeoFence.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgScaleSettingForGeoFence.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, ResourceStringTable.GetString(5170)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, ResourceStringTable.GetString(5183)),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, ResourceStringTable.GetString(5186))});
            this.rgScaleSettingForGeoFence.Size = new System.Drawing.Size(540, 74);
            this.rgScaleSettingForGeoFence.TabIndex = 3;
            //
            // lcScaleSettingForGeoFence
            //
            this.lcScaleSettingForGeoFence.Location = new System.Drawing.Point(3, 165);
            this.lcScaleSettingForGeoFence.Name = ResourceStringTable.GetString(5546);
            this.lcScaleSettingForGeoFence.Size = new System.Drawing.Size(37, 13);
            this.lcScaleSettingForGeoFence.TabIndex = 4;
            this.lcScaleSettingForGeoFence.Text = ResourceStringTable.GetString(5398);
            //
            // disableGFLineOptimalDrawing
            //
            this.disableGFLineOptimalDrawing.Location = new System.Drawing.Point(3, 264);
            this.disableGFLineOptimalDrawing.Name = ResourceStringTable.GetString(5401);
            this.disableGFLineOptimalDrawing.Properties.Caption = ResourceStringTable.GetString(5437);
            this.disableGFLineOptimalDrawing.Size = new System.Drawing.Size(517, 19);
            this.disableGFLineOptimalDrawing.TabIndex = 5;
            //
            // tbcFontSize
            //
            this.tbcFontSize.EditValue = ((object)(8));
            this.tbcFontSize.Location = new System.Drawing.Point(78, 127);
            this.tbcFontSize.Name = ResourceStringTable.GetString(5777);
            this.tbcFontSize.Properties.AutoSize = false;
            this.tbcFontSize.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.tbcFontSize.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.tbcFontSize.Properties.LargeChange = 1;
            this.tbcFontSize.Properties.Maximum = 15;
            this.tbcFontSize.Properties.Minimum = 6;
            this.tbcFontSize.Size = new System.Drawing.Size(132, 32);
            this.tbcFontSize.TabIndex = 6;
            this.tbcFontSize.Value = 8;
            this.tbcFontSize.ValueChanged += new System.EventHandler(this.tbcFontSize_EditValueChanged);
            //
            // lcTemplateIniFileName
            //
            this.lcTemplateIniFileName.Location = new System.Drawing.Point(3, 137);
            this.lcTemplateIniFileName.Name = ResourceStringTable.GetString(5564);
            this.lcTemplateIniFileName.Size = new System.Drawing.Size(47, 13);
            this.lcTemplateIniFileName.TabIndex = 7;
            this.lcTemplateIniFileName.Text = ResourceStringTable.GetString(5569);
            //
            // peSampleDisplay
            //
            this.peSampleDisplay.Location = new System.Drawing.Point(216, 127);
            this.peSampleDisplay.Name = ResourceStringTable.GetString(5600);
            this.peSampleDisplay.Properties.ReadOnly = true;
            this.peSampleDisplay.Size = new System.Drawing.Size(120, 32);
            this.peSampleDisplay.TabIndex = 8;
            //
            // isPreviousViewGeoFence
            //
            this.isPreviousViewGeoFence.Location = new System.Drawing.Point(3, 289);
            this.isPreviousViewGeoFence.Name = ResourceStringTable.GetString(5225);
            this.isPreviousViewGeoFence.Properties.Caption = ResourceStringTable.GetString(5510);
            this.isPreviousViewGeoFence.Size = new System.Drawing.Size(517, 19);
            this.isPreviousViewGeoFence.TabIndex = 9;
            //
            // ucModuleIndividualGeoFence
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.isPreviousViewGeoFence);
            this.Controls.Add(this.peSampleDisplay);
            this.Controls.Add(this.lcTemplateIniFileName);
            this.Controls.Add(this.tbcFontSize);
            this.Controls.Add(this.disableGFLineOptimalDrawing);
            this.Controls.Add(this.lcScaleSettingForGeoFence);
            this.Controls.Add(this.rgScaleSettingForGeoFence);
            this.Controls.Add(this.gfIsChpTextTopMost);
            this.Controls.Add(this.rgGeoFenceStatus);
            this.Controls.Add(this.lcNameCombinationstatus);
            this.Name = ResourceStringTable.GetString(5500);
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(546, 426);
            this.Text = ResourceStringTable.GetString(5797);
            this.SetControlSettings += new ControlSettingsEventHandler(uceScaleBarForIndividualModule_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(uceScaleBarForIndividualModule_GetControlSettings);
            this.Load += new EventHandler(ucIndividualGeoFenceLabelSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgGeoFenceStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gfIsChpTextTopMost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgScaleSettingForGeoFence.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disableGFLineOptimalDrawing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbcFontSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbcFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peSampleDisplay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isPreviousViewGeoFence.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
