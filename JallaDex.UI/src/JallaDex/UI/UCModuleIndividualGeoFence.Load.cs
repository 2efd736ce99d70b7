using System;
using System.Drawing;

namespace JallaDex.UI
{
	public partial class ucModuleIndividualGeoFence
	{
		/// <summary>
		/// Runs on Load: shows the settings that arrived (name display, text on top, scale to geofences, line drawing,
		/// previous view, font size) and draws the name sample in the middle of the sample picture.
		/// </summary>
		private void ucIndividualGeoFenceLabelSettings_Load(object sender, EventArgs e)
		{
			rgGeoFenceStatus.SelectedIndex = (int)smoIndividualSetting.geoFenceNameStatus;
			gfIsChpTextTopMost.Checked = smoIndividualSetting.IsChpTextTopMost;
			rgScaleSettingForGeoFence.SelectedIndex = smoIndividualSetting.EnableAdjustScaleGeoFence ? 1 : smoIndividualSetting.EnableAdjustScaleGeoFences ? 2 : 0;
			disableGFLineOptimalDrawing.Checked = smoIndividualSetting.IsDisableOptimalDrawingGfLine;
			isPreviousViewGeoFence.Checked = smoIndividualSetting.IsPreviousViewGeoFence;
			tbcFontSize.EditValue = smoIndividualSetting.chpSizeFontName;

			Bitmap sample = new Bitmap(Math.Max(1, peSampleDisplay.Width), Math.Max(1, peSampleDisplay.Height));
			peSampleDisplay.Image = sample;
			gGeoFenceStyle = Graphics.FromImage(sample);
			nStartingPointForAnnotationCharacterHpositionOnGf = sample.Width / 2f;
			nStartingPointForAnnotationCharacterVpositionOnGf = sample.Height / 2f;
			SetAnnotationSampleDisplay();
		}
	}
}
