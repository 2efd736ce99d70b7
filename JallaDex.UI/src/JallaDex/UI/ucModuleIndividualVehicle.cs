/*
 * Loads a setModuleIndividual into DevExpress editors, keeps part of it live while the user works,
 * and writes the editor state back out. GetControlSettings replaces prmSet with a copy of the
 * incoming settings, and the Load handler fills every editor from prmSet; if Get has not run
 * first, the editors show a default-constructed setModuleIndividual. Two image collections hold
 * icons drawn by the one shared grImages renderer: one icon per symbol set for the cursor picker,
 * one per renderer for the trail picker. On SetControlSettings, text size, cursor factor, picker
 * indexes and direction are copied out through prmSet, and the other values come straight from the
 * editors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;

using AGInterfaces;
using AGInterfaces.UI;
using JallaDex.UI.Classes;

using DevExpress.Utils;

namespace JallaDex.UI
{
    public partial class ucModuleIndividualVehicle : ModuleControl
    {
        #region UI_Var
        [Translatable] public string strExample = ResourceStringTable.GetString(4412);

        /// <summary>
        /// Rows of the trail-time lookup, with index values 0, 5, 10, 15 and 20. Load sets the
        /// lookup's DropDownRows from this array's length so every row shows.
        /// </summary>
        [Translatable] public classIndexName[] trainVehide = { new classIndexName { index = 0, name = ResourceStringTable.GetString(4420) }, new classIndexName { index = 5, name = ResourceStringTable.GetString(4417) }, new classIndexName { index = 10, name = ResourceStringTable.GetString(4429) }, new classIndexName { index = 15, name = ResourceStringTable.GetString(4424) }, new classIndexName { index = 20, name = ResourceStringTable.GetString(4439) } };
        #endregion

        #region Variables

        /// <summary>
        /// Working copy of the settings. Load reads it and SetControlSettings copies parts of it
        /// out. The two slider handlers write into it as they move.
        /// </summary>
        private setModuleIndividual prmSet = new setModuleIndividual();

        /// <summary>
        /// Cursor-symbol icons, drawn in the colour picked in cee_ColorTrain and rebuilt whenever
        /// that colour changes.
        /// </summary>
        private ImageCollection imageImage = new ImageCollection();
        /// <summary>
        /// Trail icons, one per renderer in grImages, always drawn in red.
        /// </summary>
        private ImageCollection imageImage1 = new ImageCollection();

        private Graphics graphics_test = null;
        /// <summary>
        /// Shared by both icon builders, which each reset its scale to 1 and point its Canvas,
        /// Width and Height at their own bitmaps. Its state after Load therefore reflects the last
        /// icon drawn.
        /// </summary>
        private SymbolRenderer grImages = new SymbolRenderer((Graphics)null);

        /// <summary>
        /// Both are set once on Load: the width from the renderer's offset at the slider's top
        /// scale, the height as half the preview width (120 &gt;&gt; 1 = 60).
        /// </summary>
        private float iSmalWidth;
        private float iSmalHeight;

        #endregion

        public ucModuleIndividualVehicle()
        {
            InitializeComponent();
        }

        #region UI_Events

        /// <summary>
        /// Order matters: the scale is read before the icon builders reset it, icons exist before
        /// the picker items are added, and enable states are set before the dependent boxes are
        /// checked.
        /// </summary>
        void ControlSettings_Load(object sender, EventArgs e)
        {
            // Sized to the preview editor, 120 by 128 as laid out.
            Bitmap image = new Bitmap(pte_PictureCursor.Width, pte_PictureCursor.Height);

            this.graphics_test = Graphics.FromImage(image);

            this.graphics_test.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            this.graphics_test.SmoothingMode = SmoothingMode.AntiAlias;

            // The slider value divided by 5 is the cursor factor, so this is the scale at the
            // slider's maximum; iSmalWidth is captured under it.
            this.grImages.SetScale(this.tbc_factorCursor.Properties.Maximum / 5f);

            this.iSmalWidth = this.grImages.ScaledOffset;
            this.iSmalHeight = this.pte_PictureCursor.Width >> 1;

            this.pte_PictureCursor.Image = image;

            this.chb_EnableAdjustScaleVehicle.Checked = this.prmSet.EnableAdjustScaleVehicle;
            this.tbc_iTextSizeVehicle.EditValue = this.prmSet.iTextSizeVehicle;
            // Inverse of the slider handler: a factor of 1.0 gives 5, the slider's default
            // position.
            this.tbc_factorCursor.EditValue = this.prmSet.factorCursor * 5f;
            // The colour is stored as a packed ARGB int and unpacked here.
            this.cee_ColorTrain.Color = Color.FromArgb(this.prmSet.cursorColorInt);

            int i;
            // One item per symbol set, each item's value being its index in the set list.
            ImageComboBoxItem[] imageComboBoxEdit = new ImageComboBoxItem[SymbolRenderer.SymbolSets.Length];

            this.ice_SelectCursor.Properties.SmallImages = this.imageImage;
            this.ice_SelectCursor.Properties.LargeImages = this.imageImage;
            this.ColorBallonTsainVehide();
            for (i = 0; i < imageComboBoxEdit.Length; i++) imageComboBoxEdit[i] = new ImageComboBoxItem(i);
            this.ice_SelectCursor.Properties.Items.AddRange(imageComboBoxEdit);
            // Restores the saved cursor choice by position.
            this.ice_SelectCursor.SelectedIndex = this.prmSet.indexSelectCursor;

            imageComboBoxEdit = new ImageComboBoxItem[this.grImages.Renderers.Length];

            this.ice_SelectTrail.Properties.SmallImages = this.imageImage1;
            this.ice_SelectTrail.Properties.LargeImages = this.imageImage1;
            this.ColorBallonTrackVehide();
            for (i = 0; i < imageComboBoxEdit.Length; i++) imageComboBoxEdit[i] = new ImageComboBoxItem(i);
            this.ice_SelectTrail.Properties.Items.AddRange(imageComboBoxEdit);
            this.ice_SelectTrail.SelectedIndex = this.prmSet.indexTrailCursor;

            this.chb_bDirectionVehicle.Checked = this.prmSet.bDirectionVehicle;

            this.lueTimeSizeVehicle.Properties.DataSource = this.trainVehide;
            this.lueTimeSizeVehicle.Properties.DropDownRows = this.trainVehide.Length;
            // Setting this fires the lookup's change handler, which enables or disables the trail
            // picker for the saved value.
            this.lueTimeSizeVehicle.EditValue = this.prmSet.timeTrainVehide;

            // The time is stored as whole minutes.
            this.deT_timeSizeVehicle.TimeSpan = TimeSpan.FromMinutes(this.prmSet.tViewMoveVehicle);

            this.cb_bViewMoveVehicle.Checked = this.prmSet.bViewMoveVehicle;
            this.cb_bViewOnlyMoveVehicle.Enabled = this.cb_bViewMoveVehicle.Checked;
            this.deT_timeSizeVehicle.Enabled = this.cb_bViewMoveVehicle.Checked;
            this.cb_bViewOnlyMoveVehicle.Checked = this.prmSet.bViewOnlyMoveVehicle;

            this.rb_enabledStatuses.Checked = this.prmSet.enabledStatuses;

            this.ColorLineCursorJam();

            this.chb_IsDoNotCenterMultitrackMode.Checked = this.prmSet.IsDoNotCenterMultitrackMode;
            // Inverted: a ticked box means the stored enableSerialNumberCar is false, and
            // SetControlSettings inverts it back.
            this.chb_enableSerialNumberCarTrain.Checked = !this.prmSet.enableSerialNumberCar;
            this.chb_IsEnabledFlashingTrain.Checked = this.prmSet.IsEnabledVehicleFlashing;
        }

        /// <summary>
        /// Redraws every cursor icon in the newly chosen colour.
        /// </summary>
        void cee_ColorCursor_EditValueChanged(object sender, EventArgs e)
        {
            this.ColorBallonTsainVehide();
        }

        void tbc_factorCursor_ValueChanged(object sender, EventArgs e)
        {
            // Slider 7 gives a factor of 7 / 5 = 1.4.
            this.prmSet.factorCursor = (int)this.tbc_factorCursor.EditValue / 5.0f;
            ColorLineCursorJam();
        }

        private void tbc_iTextSizeVehicle_ValueChanged(object sender, EventArgs e)
        {
            this.prmSet.iTextSizeVehicle = (int)this.tbc_iTextSizeVehicle.EditValue;
            ColorLineCursorJam();
        }

        /// <summary>
        /// A trail time of 0 disables the trail picker and its label; any larger value enables
        /// both.
        /// </summary>
        void lueTimeSizeVehicle_EditValueChanged(object sender, EventArgs e)
        {
            this.lc_indexVehide.Enabled = this.ice_SelectTrail.Enabled = (int)this.lueTimeSizeVehicle.EditValue > 0;
        }

        /// <summary>
        /// Hooked to cb_bViewMoveVehicle: the time editor and the view-only box are enabled only
        /// while that box is ticked.
        /// </summary>
        void chb_bViewOnlyMoveVehicle_CheckedChanged(object sender, EventArgs e)
        {
            this.deT_timeSizeVehicle.Enabled = this.cb_bViewMoveVehicle.Checked;
            this.cb_bViewOnlyMoveVehicle.Enabled = this.cb_bViewMoveVehicle.Checked;
        }

        #endregion

        #region Color

        #region баллоны , предувидишь

        /// <summary>
        /// Disposes the old bitmaps before clearing the collection, then draws each renderer at the
        /// centre of a square icon. If ScaledOffsetWidth is 10, icons are 16 by 16 and drawn at (8,
        /// 8).
        /// </summary>
        void ColorBallonTrackVehide()
        {
            foreach (Image oldImage in this.imageImage1.Images) oldImage.Dispose();
            this.imageImage1.Clear();

            this.grImages.SetScale(1f);

            int iSize = (int)(this.grImages.ScaledOffsetWidth + 6f);
            Bitmap bmp;
            Graphics g;
            int i;
            this.imageImage1.ImageSize = new Size(iSize, iSize);
            this.grImages.Width = iSize;
            this.grImages.Height = iSize;
            for (i = 0; i < this.grImages.Renderers.Length; i++)
            {
                bmp = new Bitmap(iSize, iSize);
                g = Graphics.FromImage(bmp);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                this.grImages.Canvas = g;

                this.grImages.SelectRenderer(i);

                this.grImages.ActiveRenderer.Invoke(0d, iSize / 2, iSize / 2, Color.Red);

                this.imageImage1.AddImage(bmp);
                g.Dispose();
            }
        }


        /// <summary>
        /// Same sizing as the trail builder, but draws each symbol set with the quaternary renderer
        /// in the chosen colour. It then refreshes the picker so the open list shows the new icons.
        /// </summary>
        void ColorBallonTsainVehide()
        {
            foreach (Image oldImage in this.imageImage.Images) oldImage.Dispose();
            this.imageImage.Clear();

            this.grImages.SetScale(1f);

            int iSize = (int)(this.grImages.ScaledOffsetWidth + 6f);
            Bitmap bmp;
            Graphics g;
            int i;
            this.imageImage.ImageSize = new Size(iSize, iSize);
            this.grImages.Width = iSize;
            this.grImages.Height = iSize;
            for (i = 0; i < SymbolRenderer.SymbolSets.Length; i++)
            {
                bmp = new Bitmap(iSize, iSize);
                g = Graphics.FromImage(bmp);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                this.grImages.Canvas = g;

                this.grImages.SelectPaths(i);

                this.grImages.QuaternaryRenderer.Invoke(0d, iSize / 2, iSize / 2, cee_ColorTrain.Color);

                this.imageImage.AddImage(bmp);
                g.Dispose();
            }
            this.ice_SelectCursor.Refresh();
        }
        #endregion

        #endregion

        #region Get, Set

        /// <summary>
        /// Any settings object of another type is ignored and prmSet stays as it was.
        /// </summary>
        void ControlSettings_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            setModuleIndividual control = e.SettingsObject as setModuleIndividual;

            if (control == null) return;

            this.prmSet = new setModuleIndividual(control);
        }
        /// <summary>
        /// Writes into the caller's settings object; an object of another type is ignored.
        /// </summary>
        void ControlSettings_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            setModuleIndividual control = e.SettingsObject as setModuleIndividual;

            if (control == null) return;

            // SelectedIndex is -1 when nothing is chosen, so it is clamped to 0.
            this.prmSet.indexSelectCursor = this.ice_SelectCursor.SelectedIndex;
            if (this.prmSet.indexSelectCursor < 0) this.prmSet.indexSelectCursor = 0;

            this.prmSet.indexTrailCursor = this.ice_SelectTrail.SelectedIndex;
            if (this.prmSet.indexTrailCursor < 0) this.prmSet.indexTrailCursor = 0;

            this.prmSet.bDirectionVehicle = this.chb_bDirectionVehicle.Checked;

            // Taken from prmSet because the text-size slider handler keeps it current there.
            control.iTextSizeVehicle = this.prmSet.iTextSizeVehicle;


            // Truncates to whole minutes: 1:30:00 is stored as 90.
            control.tViewMoveVehicle = (int)this.deT_timeSizeVehicle.TimeSpan.TotalMinutes;

            control.timeTrainVehide = (int)this.lueTimeSizeVehicle.EditValue;

            control.factorCursor = this.prmSet.factorCursor;

            control.cursorColorInt = this.cee_ColorTrain.Color.ToArgb();

            control.enabledStatuses = this.rb_enabledStatuses.Checked;

            control.indexSelectCursor = this.prmSet.indexSelectCursor;

            control.indexTrailCursor = this.prmSet.indexTrailCursor;

            control.bViewOnlyMoveVehicle = this.cb_bViewOnlyMoveVehicle.Checked;
            control.EnableAdjustScaleVehicle = this.chb_EnableAdjustScaleVehicle.Checked;

            control.bViewMoveVehicle = this.cb_bViewMoveVehicle.Checked;

            control.enableSerialNumberCar = !this.chb_enableSerialNumberCarTrain.Checked;
            control.IsDoNotCenterMultitrackMode = this.chb_IsDoNotCenterMultitrackMode.Checked;

            control.IsEnabledVehicleFlashing = this.chb_IsEnabledFlashingTrain.Checked;
            control.bDirectionVehicle = this.prmSet.bDirectionVehicle;
        }

        #endregion

    }
}
